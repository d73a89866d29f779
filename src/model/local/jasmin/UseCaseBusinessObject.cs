namespace com.galnotia.sw.model.local.jasmin
{
    /// <summary>
    /// UseCaseBusinessObject record of jasmin.local
    /// </summary>
    public class UseCaseBusinessObject : BaseClass
    {
    }
}
