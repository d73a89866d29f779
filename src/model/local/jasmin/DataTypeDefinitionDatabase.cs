namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// DataTypeDefinitionDatabase record of jasmin.local
    /// </summary>
    public class DataTypeDefinitionDatabase : BaseClass
    {
    }
}
