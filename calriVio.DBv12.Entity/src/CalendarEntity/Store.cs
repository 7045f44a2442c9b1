/*
 * Represents a Store row, the widest calendar table here: a required ROWID, text identifiers,
 * integer flags and settings, and last_sync_start and last_sync_end as nullable doubles.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class Store
    {
        public Int64 ROWID { get; set; }
        public string name { get; set; }
        public Nullable<Int64> default_alarm_offset { get; set; }
        public Nullable<Int64> type { get; set; }
        public string constraint_path { get; set; }
        public Nullable<Int64> disabled { get; set; }
        public string external_id { get; set; }
        public string persistent_id { get; set; }
        public Nullable<Int64> flags { get; set; }
        public string creator_bundle_id { get; set; }
        public string creator_code_signing_identity { get; set; }
        /// <summary>
        /// only_creator_can_modify is an Int64, not a bool, so callers compare the raw integer.
        /// </summary>
        public Nullable<Int64> only_creator_can_modify { get; set; }
        public string external_mod_tag { get; set; }
        public Nullable<Int64> preferred_event_private_value { get; set; }
        public Nullable<Int64> strictest_event_private_value { get; set; }
        /// <summary>
        /// Being nullable, last_sync_error reads as null when the column is NULL, which is distinct
        /// from a stored zero.
        /// </summary>
        public Nullable<Int64> last_sync_error { get; set; }
        public Nullable<double> last_sync_start { get; set; }
        public Nullable<double> last_sync_end { get; set; }
    }
}
