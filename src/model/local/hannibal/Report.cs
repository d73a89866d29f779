namespace com.galnotia.sw.model.local.hannibal
{
    /// <summary>
    /// Report record of hannibal.local
    /// </summary>
    public class Report : BaseClass
    {
    }
}
