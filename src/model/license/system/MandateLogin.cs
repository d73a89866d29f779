using System;

namespace com.galnotia.sw.model.license.system
{
    /// <summary>
    /// A mandate registered for the user of a session.
    /// </summary>
    public class MandateLogin
    {
        public Guid MandateId { get; set; }
    }
}
