/*
 * Holds one event action row keyed by a non-nullable ROWID. It has a nullable event_id, external
 * identifiers kept as strings, and raw bytes in external_rep.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class EventAction
    {
        public int ROWID { get; set; }
        public Nullable<int> event_id { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string external_folder_id { get; set; }
        public string external_schedule_id { get; set; }
        public byte[] external_rep { get; set; }
    }
}
