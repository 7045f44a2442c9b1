/*
 * Holds one recurrence rule for an owner_id: frequency, interval, week start, count, end dates and
 * a specifier string, plus external sync ids and an opaque blob.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Recurrence
    {
        public Int64 ROWID { get; set; }
        public System.Nullable<long> frequency { get; set; }
        public System.Nullable<long> interval { get; set; }
        public System.Nullable<long> week_start { get; set; }
        /// <summary>
        /// count and end_date are separate nullable columns, and cached_end_date has its own time
        /// zone string while end_date has none.
        /// </summary>
        public System.Nullable<long> count { get; set; }
        public System.Nullable<double> cached_end_date { get; set; }
        public string cached_end_date_tz { get; set; }
        public System.Nullable<double> end_date { get; set; }
        public string specifier { get; set; }
        public System.Nullable<long> by_month_months { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string external_id_tag { get; set; }
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
    }
}
