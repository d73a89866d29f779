namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// ProgrammingLanguage record of jasmin.local
    /// </summary>
    public class ProgrammingLanguage : BaseClass
    {
    }
}
