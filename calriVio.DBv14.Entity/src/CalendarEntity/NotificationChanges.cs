/*
 * Logs a change to a notification with record, type and sequence_number, keeping the calendar ids,
 * external_id and UUID but not the summary, status or times.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class NotificationChanges
    {   
        public System.Nullable<long> record { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
        public System.Nullable<long> entity_type { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
        public System.Nullable<long> invite_reply_calendar_id { get; set; }
        public string external_id { get; set; }
        public string UUID { get; set; }
        public System.Nullable<long> store_id { get; set; }
    }
}
