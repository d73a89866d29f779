namespace com.galnotia.sw.model.local.morpheus
{
    /// <summary>
    /// DoxQueued record of morpheus.local
    /// </summary>
    public class DoxQueued : BaseClass
    {
    }
}
