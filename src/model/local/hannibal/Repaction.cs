namespace com.galnotia.sw.model.local.hannibal
{
    /// <summary>
    /// Repaction record of hannibal.local
    /// </summary>
    public class Repaction : BaseClass
    {
    }
}
