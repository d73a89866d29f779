namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// DataTypeDefinitionApplication record of jasmin.local
    /// </summary>
    public class DataTypeDefinitionApplication : BaseClass
    {
    }
}
