namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// BusinessObject record of jasmin.local
    /// </summary>
    public class BusinessObject : BaseClass
    {
    }
}
