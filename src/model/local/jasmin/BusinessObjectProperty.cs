namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// BusinessObjectProperty record of jasmin.local
    /// </summary>
    public class BusinessObjectProperty : BaseClass
    {
    }
}
