namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// UIDataType record of jasmin.local
    /// </summary>
    public class UIDataType : BaseClass
    {
    }
}
