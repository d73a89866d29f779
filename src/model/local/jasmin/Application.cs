namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// Application record of jasmin.local
    /// </summary>
    public class Application : BaseClass
    {
    }
}
