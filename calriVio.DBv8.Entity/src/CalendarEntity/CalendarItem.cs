/*
 * Holds one calendar item row as a flat set of auto-properties with no behaviour. Dates are
 * Nullable<double> paired with separate string time-zone columns such as start_tz, end_tz and
 * due_tz, so a date and its zone are set and read independently and nothing keeps them in step.
 * Integer columns other than ROWID are nullable, so absent values stay null.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class CalendarItem
    {
        /// <summary>
        /// Non-nullable key, 0 on a new instance until assigned.
        /// </summary>
        public int ROWID { get; set; }
        public string summary { get; set; }
        public Nullable<int> location_id { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Date columns are doubles, so fractional values survive. A null start_date differs from
        /// 0.0, but start_date.GetValueOrDefault() turns null into 0.0, which then looks like a
        /// real value.
        /// </summary>
        public Nullable<double> start_date { get; set; }
        public string start_tz { get; set; }
        public Nullable<double> end_date { get; set; }
        public string end_tz { get; set; }
        /// <summary>
        /// Flag-like columns such as all_day, hidden, has_recurrences and has_attendees are ints
        /// rather than bools, so they are tested as numbers, and reading .Value while null throws
        /// InvalidOperationException.
        /// </summary>
        public Nullable<int> all_day { get; set; }
        public Nullable<int> calendar_id { get; set; }
        public Nullable<int> orig_item_id { get; set; }
        public Nullable<double> orig_date { get; set; }
        public Nullable<int> organizer_id { get; set; }
        public Nullable<int> self_attendee_id { get; set; }
        /// <summary>
        /// status, invitation_status, availability and privacy_level are plain ints with no enum or
        /// range check here, so any integer, negatives included, can be stored.
        /// </summary>
        public Nullable<int> status { get; set; }
        public Nullable<int> invitation_status { get; set; }
        public Nullable<int> availability { get; set; }
        public Nullable<int> privacy_level { get; set; }
        public string url { get; set; }
        public Nullable<double> last_modified { get; set; }
        public Nullable<int> sequence_num { get; set; }
        public Nullable<int> birthday_id { get; set; }
        public Nullable<int> modified_properties { get; set; }
        public Nullable<int> external_tracking_status { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string unique_identifier { get; set; }
        public string external_schedule_id { get; set; }
        public byte[] external_rep { get; set; }
        public string response_comment { get; set; }
        public string last_synced_response_comment { get; set; }
        public Nullable<int> hidden { get; set; }
        public Nullable<int> has_recurrences { get; set; }
        public Nullable<int> has_attendees { get; set; }
        public string UUID { get; set; }
        public Nullable<int> entity_type { get; set; }
        public Nullable<int> priority { get; set; }
        public Nullable<double> due_date { get; set; }
        public string due_tz { get; set; }
        public Nullable<int> due_all_day { get; set; }
        public Nullable<double> completion_date { get; set; }
        public Nullable<double> creation_date { get; set; }
        public string conference { get; set; }
        public Nullable<int> display_order { get; set; }
        public Nullable<int> created_by_id { get; set; }
        public Nullable<int> modified_by_id { get; set; }
        public Nullable<double> shared_item_created_date { get; set; }
        public string shared_item_created_tz { get; set; }
        public Nullable<double> shared_item_modified_date { get; set; }
        public string shared_item_modified_tz { get; set; }
        public Nullable<int> invitation_changed_properties { get; set; }
        public Nullable<int> default_alarm_removed { get; set; }
        public Nullable<int> phantom_master { get; set; }
        public Nullable<double> participation_status_modified_date { get; set; }
        public string calendar_scale { get; set; }
        public Nullable<int> travel_time { get; set; }
        public Nullable<int> travel_advisory_behavior { get; set; }
        public Nullable<int> start_location_id { get; set; }
        public string suggestion_id { get; set; }
    }
}
