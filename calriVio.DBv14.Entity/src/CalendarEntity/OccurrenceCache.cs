/*
 * Holds one cached occurrence for each day value of an event, with the occurrence's date, start
 * and end as double? and no key property.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class OccurrenceCache
    {
        public System.Nullable<double> day { get; set; }
        public System.Nullable<long> event_id { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
        public System.Nullable<long> store_id { get; set; }
        public System.Nullable<double> occurrence_date { get; set; }
        public System.Nullable<double> occurrence_start_date { get; set; }
        public System.Nullable<double> occurrence_end_date { get; set; }
    }
}
