namespace com.galnotia.sw.model.license.system
{
    /// <summary>
    /// User name and password that Session.CredentialLoginAsync posts.
    /// </summary>
    public class Credential
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
