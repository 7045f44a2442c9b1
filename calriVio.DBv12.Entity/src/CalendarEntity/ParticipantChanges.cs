/*
 * Row class for ParticipantChanges: the shared record, type and sequence_number columns plus
 * copies of Participant's owner, UUID and contact text columns, with store_id and calendar_id
 * added; all values are nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class ParticipantChanges
    {
        public Nullable<Int64> record { get; set; }
        public Nullable<Int64> type { get; set; }
        public Nullable<Int64> sequence_number { get; set; }
        public Nullable<Int64> entity_type { get; set; }
        public Nullable<Int64> owner_id { get; set; }
        public string UUID { get; set; }
        public string email { get; set; }
        public string phone_number { get; set; }
        public string comment { get; set; }
        public Nullable<Int64> store_id { get; set; }
        public Nullable<Int64> calendar_id { get; set; }
    }
}
