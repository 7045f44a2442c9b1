/*
 * Row class for ShareeChanges. Beside the shared record, type and sequence_number columns it holds
 * display_name, address, first_name and last_name, the same four text columns Identity maps, plus
 * status, access_level and store and calendar ids, all nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class ShareeChanges
    {
        public Nullable<Int64> record { get; set; }
        public Nullable<Int64> type { get; set; }
        public Nullable<Int64> sequence_number { get; set; }
        public Nullable<Int64> owner_id { get; set; }
        public string UUID { get; set; }
        public Nullable<Int64> status { get; set; }
        public Nullable<Int64> access_level { get; set; }
        public string display_name { get; set; }
        public string address { get; set; }
        public Nullable<Int64> store_id { get; set; }
        public Nullable<Int64> calendar_id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }
}
