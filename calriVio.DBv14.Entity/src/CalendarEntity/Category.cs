/*
 * Holds a named category row keyed by a non-nullable ROWID, with long? entity_type and hidden
 * values.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Category
    {
        public Int64 ROWID { get; set; }
        public string name { get; set; }
        public System.Nullable<long> entity_type { get; set; }
        public System.Nullable<long> hidden { get; set; }
    }
}
