using System;

namespace com.galnotia.sw.model.local.morpheus
{
    /// <summary>
    /// Stored file of morpheus.local, filed in the directory DirectoryId.
    /// </summary>
    public class Dox : BaseClass
    {
        public Guid DirectoryId { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }
    }
}
