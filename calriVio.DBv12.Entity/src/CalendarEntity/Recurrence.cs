/*
 * Represents a Recurrence row. frequency, interval, week_start and count are nullable integers,
 * the end dates are nullable doubles with cached_end_date_tz as separate text, and external_rep
 * keeps its blob as bytes; ROWID is the only required column.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class Recurrence
    {
        public Int64 ROWID { get; set; }
        public Nullable<Int64> frequency { get; set; }
        public Nullable<Int64> interval { get; set; }
        public Nullable<Int64> week_start { get; set; }
        public Nullable<Int64> count { get; set; }
        public Nullable<double> cached_end_date { get; set; }
        public string cached_end_date_tz { get; set; }
        public Nullable<double> end_date { get; set; }
        public string specifier { get; set; }
        public Nullable<Int64> by_month_months { get; set; }
        public Nullable<Int64> owner_id { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string external_id_tag { get; set; }
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
    }
}
