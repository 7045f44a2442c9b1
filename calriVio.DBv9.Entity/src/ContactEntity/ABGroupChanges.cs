/*
 * Holds one group-change row; record, type and StoreID are all nullable, so none of them is a
 * required key.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABGroupChanges
    {
        public Nullable<long> record { get; set; } 
        public Nullable<long> type { get; set; } 
        public string ExternalIdentifier { get; set; } 
        public Nullable<long> StoreID { get; set; }
    }
}
