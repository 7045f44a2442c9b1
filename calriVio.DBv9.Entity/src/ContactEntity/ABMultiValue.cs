/*
 * Holds one multi-value row; record_id, property, identifier and label are nullable numbers, while
 * the value itself is a single string.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABMultiValue
    {
        public long UID { get; set; } 
        public Nullable<long> record_id { get; set; } 
        public Nullable<long> property { get; set; } 
        public Nullable<long> identifier { get; set; } 
        public Nullable<long> label { get; set; } 
        public string value { get; set; } 
        public string guid { get; set; }
    }
}
