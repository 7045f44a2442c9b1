/*
 * Logs a change to a sharee with record, type, sequence_number, status and access level, and
 * stores display_name, address, first_name and last_name inline instead of an identity_id.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ShareeChanges
    {
        public System.Nullable<long> record { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public string UUID { get; set; }
        public System.Nullable<long> status { get; set; }
        public System.Nullable<long> access_level { get; set; }
        public string display_name { get; set; }
        public string address { get; set; }
        public System.Nullable<long> store_id { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }
}
