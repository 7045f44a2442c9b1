/*
 * Holds one change entry; record is required, while type and sequenceNumber may be null.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonBasicChanges
    {
        public long record { get; set; }
        public Nullable<long> type { get; set; } 
        public Nullable<long> sequenceNumber { get; set; }
    }
}
