/*
 * Carries one calendar item row, the widest record here, covering timing, ownership, invitation
 * state, sync identifiers and opaque blobs. Integer-coded states and flags are long?, times are
 * double? with a separate time zone string, and blobs are byte[]. Columns such as location_id,
 * calendar_id and organizer_id are long? values of the same type as other records' ROWID. The
 * class has no navigation properties, so related rows can only be reached by matching these
 * numbers against other records.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class CalendarItem
    {
        /// <summary>
        /// ROWID is the only non-nullable column, so a new instance starts at 0 until it is set.
        /// </summary>
        public long ROWID { get; set; }
        public string summary { get; set; }
        /// <summary>
        /// There are two separate location references, and Location has matching item_owner_id and
        /// client_loc_owner_id columns, so each side can be set without the other.
        /// </summary>
        public System.Nullable<long> location_id { get; set; }
        public System.Nullable<long> client_location_id { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Start and end are each a double? value plus their own time zone string, and nothing in
        /// this record ties a value to its zone.
        /// </summary>
        public System.Nullable<double> start_date { get; set; }
        public string start_tz { get; set; }
        public System.Nullable<double> end_date { get; set; }
        public string end_tz { get; set; }
        /// <summary>
        /// all_day is long? rather than bool, so callers compare numbers and treat null apart from
        /// zero; the same holds for hidden, has_recurrences, has_attendees and the other flag-like
        /// columns.
        /// </summary>
        public System.Nullable<long> all_day { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
        public System.Nullable<long> orig_item_id { get; set; }
        public System.Nullable<double> orig_date { get; set; }
        public System.Nullable<long> organizer_id { get; set; }
        public System.Nullable<long> self_attendee_id { get; set; }
        public System.Nullable<long> status { get; set; }
        public System.Nullable<long> invitation_status { get; set; }
        public System.Nullable<long> availability { get; set; }
        public System.Nullable<long> privacy_level { get; set; }
        public string url { get; set; }
        public System.Nullable<double> last_modified { get; set; }
        public System.Nullable<long> sequence_num { get; set; }
        public System.Nullable<long> birthday_id { get; set; }
        public System.Nullable<long> modified_properties { get; set; }
        public System.Nullable<long> external_tracking_status { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string unique_identifier { get; set; }
        public string external_schedule_id { get; set; }
        /// <summary>
        /// external_rep is an opaque byte[] blob that this class neither parses nor checks.
        /// </summary>
        public byte[] external_rep { get; set; }
        public string response_comment { get; set; }
        public string last_synced_response_comment { get; set; }
        public System.Nullable<long> hidden { get; set; }
        public System.Nullable<long> has_recurrences { get; set; }
        public System.Nullable<long> has_attendees { get; set; }
        public string UUID { get; set; }
        public System.Nullable<long> entity_type { get; set; }
        public System.Nullable<long> priority { get; set; }
        /// <summary>
        /// due_date, due_tz and due_all_day repeat the start fields' pattern of value, zone and
        /// all-day flag for a second point in time.
        /// </summary>
        public System.Nullable<double> due_date { get; set; }
        public string due_tz { get; set; }
        public System.Nullable<long> due_all_day { get; set; }
        public System.Nullable<double> completion_date { get; set; }
        public System.Nullable<double> creation_date { get; set; }
        public string action { get; set; }
        public byte[] app_link { get; set; }
        public System.Nullable<long> display_order { get; set; }
        public System.Nullable<long> created_by_id { get; set; }
        public System.Nullable<long> modified_by_id { get; set; }
        public System.Nullable<double> shared_item_created_date { get; set; }
        public string shared_item_created_tz { get; set; }
        public System.Nullable<double> shared_item_modified_date { get; set; }
        public string shared_item_modified_tz { get; set; }
        public System.Nullable<long> invitation_changed_properties { get; set; }
        public System.Nullable<long> default_alarm_removed { get; set; }
        public System.Nullable<long> phantom_master { get; set; }
        public System.Nullable<double> participation_status_modified_date { get; set; }
        public string calendar_scale { get; set; }
        /// <summary>
        /// travel_time is long?, while every other time-like column in this record is double?.
        /// </summary>
        public System.Nullable<long> travel_time { get; set; }
        public System.Nullable<long> travel_advisory_behavior { get; set; }
        /// <summary>
        /// start_location_id and end_location_id match Location's start_loc_owner_id and
        /// end_loc_owner_id by name only; nothing here enforces the link.
        /// </summary>
        public System.Nullable<long> start_location_id { get; set; }
        public System.Nullable<long> end_location_id { get; set; }
        public System.Nullable<long> suggested_event_info_id { get; set; }
        public System.Nullable<double> first_alert_date { get; set; }
        public System.Nullable<double> proposed_start_date { get; set; }
        public System.Nullable<long> can_forward { get; set; }
        public System.Nullable<long> location_prediction_state { get; set; }
        public System.Nullable<long> fired_ttl { get; set; }
        public System.Nullable<long> disallow_propose_new_time { get; set; }
        /// <summary>
        /// structured_data and local_structured_data are two independent blobs with no shared
        /// length or format check.
        /// </summary>
        public byte[] structured_data { get; set; }
        public byte[] local_structured_data { get; set; }
        public System.Nullable<long> junk_status { get; set; }
        public string conference_url { get; set; }
        public string contact_identifier { get; set; }
        public string recurrence_set { get; set; }
        public System.Nullable<long> flags { get; set; }
        public string contact_name { get; set; }
    }
}
