/*
 * Logs changes to event action rows, copying their event_id and external ids but not
 * external_mod_tag or the external_rep blob.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class EventActionChanges
    {    
        public System.Nullable<long> record { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
        public System.Nullable<long> event_id { get; set; }
        public string external_id { get; set; }
        public string external_folder_id { get; set; }
        public string external_schedule_id { get; set; }
        /// <summary>
        /// Int64? here is the same type as the Nullable&lt;long&gt; used elsewhere in these
        /// records.
        /// </summary>
        public Int64? store_id { get; set; }
        public Int64? calendar_id { get; set; }
    }
}
