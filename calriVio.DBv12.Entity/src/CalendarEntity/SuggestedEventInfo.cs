/*
 * Carries a SuggestedEventInfo row: a required ROWID, owner_id, two text keys, changed_fields and
 * changes_acknowledged as integers, and a double timestamp.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class SuggestedEventInfo
    {
        public Int64 ROWID { get; set; }
        public Nullable<Int64> owner_id { get; set; }
        public string opaque_key { get; set; }
        public string unique_key { get; set; }
        public Nullable<Int64> changed_fields { get; set; }
        public Nullable<Int64> changes_acknowledged { get; set; }
        public Nullable<double> timestamp { get; set; }
    }
}
