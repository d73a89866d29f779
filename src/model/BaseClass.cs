using System;

namespace com.galnotia.sw.model
{
    /// <summary>
    /// Base of every record type. The proxies address a stored record by its Id.
    /// </summary>
    public class BaseClass
    {
        public Guid Id { get; set; }
    }
}
