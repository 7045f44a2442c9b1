/*
 * Holds one store row through auto-properties. ROWID is required, while AccountID, Enabled, Type,
 * MeIdentifier and Capabilities are nullable numbers, and SyncData stays raw bytes. Enabled is a
 * number, not bool, so a null value compares equal to neither 0 nor 1.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABStore
    {
        public long ROWID { get; set; } 
        public string Name { get; set; } 
        public string ExternalIdentifier { get; set; } 
        public Nullable<long> Type { get; set; } 
        public string ConstraintsPath { get; set; } 
        public string ExternalModificationTag { get; set; } 
        public string ExternalSyncTag { get; set; } 
        public string StoreInternalIdentifier { get; set; } 
        public Nullable<long> AccountID { get; set; } 
        public Nullable<long> Enabled { get; set; } 
        public Byte[] SyncData { get; set; } 
        public Nullable<long> MeIdentifier { get; set; } 
        public Nullable<long> Capabilities { get; set; } 
        public string guid { get; set; }
    }
}
