namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// DataTypeProperty record of jasmin.local
    /// </summary>
    public class DataTypeProperty : BaseClass
    {
    }
}
