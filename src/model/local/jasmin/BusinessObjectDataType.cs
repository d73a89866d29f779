namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// BusinessObjectDataType record of jasmin.local
    /// </summary>
    public class BusinessObjectDataType : BaseClass
    {
    }
}
