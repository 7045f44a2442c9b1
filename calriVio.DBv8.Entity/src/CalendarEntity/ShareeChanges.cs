/*
 * Holds one change-log row for a sharee. Unlike Sharee, it carries display_name, address,
 * first_name and last_name directly as strings rather than only an identity_id, so the record
 * holds those values itself. All columns are nullable.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class ShareeChanges
    {
        public Nullable<int> record { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sequence_number { get; set; }
        public Nullable<int> owner_id { get; set; }
        public string UUID { get; set; }
        public Nullable<int> status { get; set; }
        public Nullable<int> access_level { get; set; }
        public string display_name { get; set; }
        public string address { get; set; }
        public Nullable<int> store_id { get; set; }
        public Nullable<int> calendar_id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }
}
