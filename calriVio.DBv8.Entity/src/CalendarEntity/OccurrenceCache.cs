/*
 * Holds one cached occurrence row with no key of its own. day and the three occurrence dates are
 * nullable doubles, and event_id, calendar_id and store_id are nullable ints.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class OccurrenceCache
    {
        public Nullable<double> day { get; set; }
        public Nullable<int> event_id { get; set; }
        public Nullable<int> calendar_id { get; set; }
        public Nullable<int> store_id { get; set; }
        public Nullable<double> occurrence_date { get; set; }
        public Nullable<double> occurrence_start_date { get; set; }
        public Nullable<double> occurrence_end_date { get; set; }
    }
}
