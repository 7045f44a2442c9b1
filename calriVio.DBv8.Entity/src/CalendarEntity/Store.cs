/*
 * Holds one store row keyed by ROWID.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Store
    {
        public int ROWID { get; set; }
        public string name { get; set; }
        /// <summary>
        /// default_alarm_offset is a nullable int, so null and 0 stay distinct.
        /// </summary>
        public Nullable<int> default_alarm_offset { get; set; }
        public Nullable<int> type { get; set; }
        public string constraint_path { get; set; }
        /// <summary>
        /// disabled and only_creator_can_modify are ints, not bools, so any integer may be stored.
        /// </summary>
        public Nullable<int> disabled { get; set; }
        public string external_id { get; set; }
        public string persistent_id { get; set; }
        public Nullable<int> flags { get; set; }
        public string creator_bundle_id { get; set; }
        public string creator_code_signing_identity { get; set; }
        public Nullable<int> only_creator_can_modify { get; set; }
        public string external_mod_tag { get; set; }
        /// <summary>
        /// preferred_event_private_value and strictest_event_private_value are separate nullable
        /// ints; nothing here orders or compares them.
        /// </summary>
        public Nullable<int> preferred_event_private_value { get; set; }
        public Nullable<int> strictest_event_private_value { get; set; }
    }
}
