namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// UseCase record of jasmin.local
    /// </summary>
    public class UseCase : BaseClass
    {
    }
}
