/*
 * Holds one change-log row for a calendar; it has no int key and every value column is nullable,
 * so a fresh instance carries null in all eight properties.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class CalendarChanges
    {
        public Nullable<int> record { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sequence_number { get; set; }
        public Nullable<int> store_id { get; set; }
        public Nullable<int> flags { get; set; }
        public string external_id { get; set; }
        public string external_id_tag { get; set; }
        public string UUID { get; set; }
    }
}
