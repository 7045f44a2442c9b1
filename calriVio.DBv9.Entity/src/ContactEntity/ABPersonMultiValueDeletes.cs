/*
 * Holds one deletion entry; record_id, property_id and identifier are all nullable numbers.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonMultiValueDeletes
    {
        public Nullable<long> record_id { get; set; } 
        public Nullable<long> property_id { get; set; } 
        public Nullable<long> identifier { get; set; }
    }
}
