/*
 * Holds suggestion data for one owner_id: two key strings, changed_fields and changes_acknowledged
 * values, a double? timestamp and an extraction group identifier.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class SuggestedEventInfo
    {
        public Int64 ROWID { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public string opaque_key { get; set; }
        public string unique_key { get; set; }
        public System.Nullable<long> changed_fields { get; set; }
        public System.Nullable<long> changes_acknowledged { get; set; }
        public System.Nullable<double> timestamp { get; set; }
        public string extraction_group_identifier { get; set; }
    }
}
