namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// BusinessObjectConnector record of jasmin.local
    /// </summary>
    public class BusinessObjectConnector : BaseClass
    {
    }
}
