/*
 * Row class for NotificationChanges: it repeats several Notification columns (entity_type,
 * calendar_id, invite_reply_calendar_id, external_id, UUID) beside the record, type and
 * sequence_number trio that every Changes class here shares.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class NotificationChanges
    {
        public Nullable<Int64> record { get; set; }
        public Nullable<Int64> type { get; set; }
        public Nullable<Int64> sequence_number { get; set; }
        public Nullable<Int64> entity_type { get; set; }
        public Nullable<Int64> calendar_id { get; set; }
        public Nullable<Int64> invite_reply_calendar_id { get; set; }
        public string external_id { get; set; }
        public string UUID { get; set; }
        public Nullable<Int64> store_id { get; set; }
    }
}
