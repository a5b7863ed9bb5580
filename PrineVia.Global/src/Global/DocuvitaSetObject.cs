/*
 * Save requests that pair a session Guid and an original file name for the version with either a
 * full or a light object; SessionGuid stays Guid.Empty until set.
 */
using System;

namespace PrineVia.Global
{
    public class DocuvitaSetObject
    {
        public Guid SessionGuid { get; set; }
        public DocuvitaObject ObjectToSave { get; set; }
        public string VersionOriginalFilename { get; set; }
    }
    public class DocuvitaSetObjectLight
    {
        public Guid SessionGuid { get; set; }
        public DocuvitaObjectLight ObjectToSave { get; set; }
        public string VersionOriginalFilename { get; set; }
    }
}
