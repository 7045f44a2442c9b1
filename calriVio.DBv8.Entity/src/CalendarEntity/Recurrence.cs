/*
 * Holds one recurrence rule row keyed by ROWID.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Recurrence
    {
        public int ROWID { get; set; }
        /// <summary>
        /// frequency, interval, week_start and count are nullable ints, so null and 0 stay distinct
        /// until GetValueOrDefault() turns null into 0.
        /// </summary>
        public Nullable<int> frequency { get; set; }
        public Nullable<int> interval { get; set; }
        public Nullable<int> week_start { get; set; }
        public Nullable<int> count { get; set; }
        /// <summary>
        /// cached_end_date and end_date are separate doubles and nothing here ties one to the
        /// other. Only cached_end_date has its own time-zone string.
        /// </summary>
        public Nullable<double> cached_end_date { get; set; }
        public string cached_end_date_tz { get; set; }
        public Nullable<double> end_date { get; set; }
        public string specifier { get; set; }
        public Nullable<int> by_month_months { get; set; }
        public Nullable<int> owner_id { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string external_id_tag { get; set; }
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
    }
}
