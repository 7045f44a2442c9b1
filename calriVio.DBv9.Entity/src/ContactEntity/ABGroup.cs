/*
 * Holds one group row through auto-properties with no logic; ROWID is non-nullable, StoreID may be
 * null, and ExternalRepresentation stays raw bytes that nothing here decodes.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABGroup
    {
        public long ROWID { get; set; } 
        public string Name { get; set; } 
        public string ExternalIdentifier { get; set; } 
        public Nullable<long> StoreID { get; set; } 
        public string ExternalModificationTag { get; set; } 
        public Byte[] ExternalRepresentation { get; set; } 
        public string ExternalUUID { get; set; } 
        public string guid { get; set; } 
    }
}
