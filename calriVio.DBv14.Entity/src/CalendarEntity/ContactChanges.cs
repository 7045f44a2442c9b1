/*
 * Logs a change to a contact row with the shared record, type and sequence_number columns, plus
 * its owner, contact id, store and calendar.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ContactChanges
    {
        public System.Nullable<long> record { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public string contact_id { get; set; }
        public System.Nullable<long> store_id { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
    }
}
