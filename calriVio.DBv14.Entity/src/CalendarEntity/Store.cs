/*
 * Describes one store with name, type, flags, external ids, creator identity strings, event
 * privacy values, sync timing and error data, keyed by ROWID.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Store
    {
        public Int64 ROWID { get; set; }
        public string name { get; set; }
        public System.Nullable<long> default_alarm_offset { get; set; }
        public System.Nullable<long> type { get; set; }
        public string constraint_path { get; set; }
        public System.Nullable<long> disabled { get; set; }
        public string external_id { get; set; }
        public string persistent_id { get; set; }
        /// <summary>
        /// flags and flags2 are two separate long? columns that this class stores without
        /// interpreting.
        /// </summary>
        public System.Nullable<long> flags { get; set; }
        public string creator_bundle_id { get; set; }
        public string creator_code_signing_identity { get; set; }
        public System.Nullable<long> only_creator_can_modify { get; set; }
        public string external_mod_tag { get; set; }
        public System.Nullable<long> preferred_event_private_value { get; set; }
        public System.Nullable<long> strictest_event_private_value { get; set; }
        /// <summary>
        /// last_sync_error is a long? code and last_sync_error_data a byte[] blob, while
        /// last_sync_start and last_sync_end are double? times with no check that end follows
        /// start.
        /// </summary>
        public System.Nullable<long> last_sync_error { get; set; }
        public System.Nullable<double> last_sync_start { get; set; }
        public System.Nullable<double> last_sync_end { get; set; }
        /// <summary>
        /// delegated_account_owner_store_id is a string while ROWID is Int64, so it is not compared
        /// with another Store by number here.
        /// </summary>
        public string delegated_account_owner_store_id { get; set; }
        public System.Nullable<long> delegated_account_default_calendar_for_new_events_id { get; set; }
        public System.Nullable<long> shows_notifications { get; set; }
        public System.Nullable<long> flags2 { get; set; }
        public byte[] last_sync_error_data { get; set; }
    }
}
