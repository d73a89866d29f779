using System;

namespace com.galnotia.sw.model.local.morpheus
{
    /// <summary>
    /// Directory node of morpheus.local. A root has Guid.Empty as DirectoryIdParent.
    /// </summary>
    public class Directory : BaseClass
    {
        public Guid DirectoryIdParent { get; set; }

        public string Name { get; set; }
    }
}
