/*
 * Holds one person-change row; all numbers are nullable, so record is not guaranteed present,
 * unlike in ABPersonBasicChanges.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonChanges
    {
        public Nullable<long> record { get; set; } 
        public Nullable<long> type { get; set; } 
        public Nullable<long> Image { get; set; } 
        public string ExternalIdentifier { get; set; } 
        public Nullable<long> StoreID { get; set; }
    }
}
