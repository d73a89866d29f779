namespace com.galnotia.sw.model.local.morpheus
{
    /// <summary>
    /// Index record of morpheus.local
    /// </summary>
    public class Index : BaseClass
    {
    }
}
