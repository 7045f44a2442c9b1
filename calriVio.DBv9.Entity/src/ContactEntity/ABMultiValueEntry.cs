/*
 * Holds one entry: a nullable parent_id and key number with a string value.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABMultiValueEntry
    {
        public Nullable<long> parent_id { get; set; } 
        public Nullable<long> key { get; set; } 
        public string value { get; set; }
    }
}
