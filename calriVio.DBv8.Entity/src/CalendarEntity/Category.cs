/*
 * Holds one category row: a non-nullable ROWID, a name, and nullable ints for entity_type and
 * hidden.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Category
    {
        public int ROWID { get; set; }
        public string name { get; set; }
        public Nullable<int> entity_type { get; set; }
        public Nullable<int> hidden { get; set; }
    }
}
