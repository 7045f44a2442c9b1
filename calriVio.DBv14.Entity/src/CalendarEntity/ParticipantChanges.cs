/*
 * Logs a change to a participant with record, type and sequence_number, repeating owner_id, UUID
 * and the text contact fields but not status or role.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ParticipantChanges
    {
        public System.Nullable<long> record { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
        public System.Nullable<long> entity_type { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public string UUID { get; set; }
        public string email { get; set; }
        public string phone_number { get; set; }
        public string comment { get; set; }
        /// <summary>
        /// store_id and calendar_id appear here even though Participant itself has neither column.
        /// </summary>
        public System.Nullable<long> store_id { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
    }
}
