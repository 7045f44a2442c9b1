/*
 * Holds external sync identifiers and an opaque external_rep blob for an event, linked only
 * through the nullable event_id value.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class EventAction
    {      
        public Int64 ROWID { get; set; }
        public System.Nullable<long> event_id { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string external_folder_id { get; set; }
        public string external_schedule_id { get; set; }
        public byte[] external_rep { get; set; }
    }
}
