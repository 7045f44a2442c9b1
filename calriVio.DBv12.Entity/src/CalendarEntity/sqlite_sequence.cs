/*
 * Mirrors SQLite's sqlite_sequence table; object-typed properties accept whatever storage class
 * each value has.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class sqlite_sequence
    {
        public object name { get; set; }
        public object seq { get; set; }
    }
}
