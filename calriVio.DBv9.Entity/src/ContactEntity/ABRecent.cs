/*
 * Holds one recent entry; name and value are untyped objects that callers must cast.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABRecent
    {
        public Nullable<long> date { get; set; } 
        public object name { get; set; } 
        public Nullable<long> property { get; set; } 
        public object value { get; set; }
    }
}
