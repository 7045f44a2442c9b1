/*
 * Holds an OccurrenceCache row: a day value, event, calendar and store ids, and three occurrence
 * times, all nullable, so no column is required.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class OccurrenceCache
    {
        public Nullable<double> day { get; set; }
        public Nullable<Int64> event_id { get; set; }
        public Nullable<Int64> calendar_id { get; set; }
        public Nullable<Int64> store_id { get; set; }
        public Nullable<double> occurrence_date { get; set; }
        public Nullable<double> occurrence_start_date { get; set; }
        public Nullable<double> occurrence_end_date { get; set; }
    }
}
