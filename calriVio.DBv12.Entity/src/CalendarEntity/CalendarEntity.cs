/*
 * Property classes for the calendar database's tables, each bound by SqlSugar to the table and
 * columns of the same names. Alarms, attachments, calendars, items, contacts and event actions
 * each have a main table keyed by a non-nullable ROWID. Each also has a matching Changes table
 * whose columns are all nullable: record, type and sequence_number, some of the main table's
 * columns, and mostly store_id and calendar_id as well. Links between tables are plain long? ids
 * with no navigation properties, so joins are written as queries. Dates are raw doubles, and
 * external_rep and other blobs are raw bytes.
 */
using calriVio.DBv12.Entity.CalendarEntity;
using SqlSugar;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    /// <summary>
    /// trigger_date is a double and trigger_interval a long, both nullable, so an alarm can carry
    /// either, both or neither, and nothing here checks which. calendaritem_owner_id and
    /// calendar_owner_id are likewise independent nullable ids.
    /// </summary>
    public class Alarm
    {
        public long ROWID { get; set; }

        public double? trigger_date { get; set; }

        public long? trigger_interval { get; set; }

        public long? type { get; set; }

        public long? calendaritem_owner_id { get; set; }

        public long? calendar_owner_id { get; set; }

        public string external_id { get; set; }

        public string external_mod_tag { get; set; }

        public string external_id_tag { get; set; }

        public byte[] external_rep { get; set; }

        public string UUID { get; set; }

        public long? proximity { get; set; }

        public long? disabled { get; set; }

        public long? location_id { get; set; }

        public double? acknowledgedDate { get; set; }

        public long? default_alarm { get; set; }

        public long? orig_alarm_id { get; set; }
    }

    /// <summary>
    /// No column is a row key and every one is nullable. Rows are told apart only by their values,
    /// such as sequence_number, and store_id and calendar_id are columns that Alarm itself lacks.
    /// </summary>
    public class AlarmChanges
    {
        public long? record { get; set; }

        public long? type { get; set; }

        public long? sequence_number { get; set; }

        public long? calendaritem_owner_id { get; set; }

        public long? calendar_owner_id { get; set; }

        public string external_id { get; set; }

        public long? store_id { get; set; }

        public long? calendar_id { get; set; }

        public string UUID { get; set; }
    }

    /// <summary>
    /// data holds the content as bytes, while url, local_url and filename are text. is_binary and
    /// file_size are read as stored, with no check that file_size matches the length of data.
    /// </summary>
    public class Attachment
    {
        public long ROWID { get; set; }

        public long? owner_id { get; set; }

        public string external_id { get; set; }

        public string external_mod_tag { get; set; }

        public byte[] external_rep { get; set; }

        public string url { get; set; }

        public string UUID { get; set; }

        public byte[] data { get; set; }

        public string format { get; set; }

        public long? is_binary { get; set; }

        public string filename { get; set; }

        public string local_url { get; set; }

        public long? file_size { get; set; }
    }

    public class AttachmentChanges
    {
        public long? record { get; set; }

        public long? type { get; set; }

        public long? sequence_number { get; set; }

        public long? owner_id { get; set; }

        public string external_id { get; set; }

        public string external_mod_tag { get; set; }

        public string UUID { get; set; }

        public long? store_id { get; set; }

        public long? calendar_id { get; set; }
    }

    /// <summary>
    /// color and type are strings, while flags and supported_entity_types are long?, so any reading
    /// of flags is left to callers. bulk_requests and digest are opaque byte arrays, and store_id
    /// is a raw id.
    /// </summary>
    public class Calendar
    {
        public long ROWID { get; set; }

        public long? store_id { get; set; }

        public string title { get; set; }

        public long? flags { get; set; }

        public string color { get; set; }

        public string symbolic_color_name { get; set; }

        public long? color_is_display { get; set; }

        public string type { get; set; }

        public long? supported_entity_types { get; set; }

        public string external_id { get; set; }

        public string external_mod_tag { get; set; }

        public string external_id_tag { get; set; }

        public byte[] external_rep { get; set; }

        public long? display_order { get; set; }

        public string UUID { get; set; }

        public string shared_owner_name { get; set; }

        public string shared_owner_address { get; set; }

        public long? sharing_status { get; set; }

        public long? sharing_invitation_response { get; set; }

        public string published_URL { get; set; }

        public long? is_published { get; set; }

        public long? invitation_status { get; set; }

        public string sync_token { get; set; }

        public long? self_identity_id { get; set; }

        public string self_identity_email { get; set; }

        public string self_identity_phone_number { get; set; }

        public long? owner_identity_id { get; set; }

        public string owner_identity_email { get; set; }

        public string owner_identity_phone_number { get; set; }

        public string notes { get; set; }

        public byte[] bulk_requests { get; set; }

        public string subcal_account_id { get; set; }

        public string push_key { get; set; }

        public byte[] digest { get; set; }
    }

    /// <summary>
    /// Unlike the other change classes in this file it has no calendar_id, and it keeps flags and
    /// external_id_tag from Calendar.
    /// </summary>
    public class CalendarChanges
    {
        public long? record { get; set; }

        public long? type { get; set; }

        public long? sequence_number { get; set; }

        public long? store_id { get; set; }

        public long? flags { get; set; }

        public string external_id { get; set; }

        public string external_id_tag { get; set; }

        public string UUID { get; set; }
    }

    /// <summary>
    /// The widest table here. Every date is a double paired with its own string time zone column,
    /// and all_day and due_all_day are long? values rather than bools. Converting a date needs both
    /// the number and its zone, and that is done outside this class.
    /// </summary>
    public class CalendarItem
    {
        public long ROWID { get; set; }

        public string summary { get; set; }

        public long? location_id { get; set; }

        public long? client_location_id { get; set; }

        public string description { get; set; }

        /// <summary>
        /// start_date and end_date each have their own tz string, so the two ends of an item can
        /// carry different zones; neither is converted here.
        /// </summary>
        public double? start_date { get; set; }

        public string start_tz { get; set; }

        public double? end_date { get; set; }

        public string end_tz { get; set; }

        public long? all_day { get; set; }

        public long? calendar_id { get; set; }

        /// <summary>
        /// orig_item_id and orig_date are separate nullable columns, so an id can be present with
        /// no date or the reverse.
        /// </summary>
        public long? orig_item_id { get; set; }

        public double? orig_date { get; set; }

        public long? organizer_id { get; set; }

        public long? self_attendee_id { get; set; }

        public long? status { get; set; }

        public long? invitation_status { get; set; }

        public long? availability { get; set; }

        public long? privacy_level { get; set; }

        public string url { get; set; }

        public double? last_modified { get; set; }

        public long? sequence_num { get; set; }

        public long? birthday_id { get; set; }

        public long? modified_properties { get; set; }

        public long? external_tracking_status { get; set; }

        public string external_id { get; set; }

        public string external_mod_tag { get; set; }

        public string unique_identifier { get; set; }

        public string external_schedule_id { get; set; }

        public byte[] external_rep { get; set; }

        public string response_comment { get; set; }

        public string last_synced_response_comment { get; set; }

        public long? hidden { get; set; }

        public long? has_recurrences { get; set; }

        public long? has_attendees { get; set; }

        public string UUID { get; set; }

        public long? entity_type { get; set; }

        public long? priority { get; set; }

        /// <summary>
        /// due_date, due_tz and due_all_day form a second, separate set of date columns beside
        /// start and end, each independently nullable.
        /// </summary>
        public double? due_date { get; set; }

        public string due_tz { get; set; }

        public long? due_all_day { get; set; }

        public double? completion_date { get; set; }

        public double? creation_date { get; set; }

        public string action { get; set; }

        public byte[] app_link { get; set; }

        public long? display_order { get; set; }

        public long? created_by_id { get; set; }

        public long? modified_by_id { get; set; }

        public double? shared_item_created_date { get; set; }

        public string shared_item_created_tz { get; set; }

        public double? shared_item_modified_date { get; set; }

        public string shared_item_modified_tz { get; set; }

        public long? invitation_changed_properties { get; set; }

        public long? default_alarm_removed { get; set; }

        public long? phantom_master { get; set; }

        public double? participation_status_modified_date { get; set; }

        public string calendar_scale { get; set; }

        public long? travel_time { get; set; }

        public long? travel_advisory_behavior { get; set; }

        public long? start_location_id { get; set; }

        public long? suggested_event_info_id { get; set; }

        public double? first_alert_date { get; set; }

        public double? proposed_start_date { get; set; }

        public long? can_forward { get; set; }

        public long? location_prediction_state { get; set; }

        public long? fired_ttl { get; set; }

        public long? disallow_propose_new_time { get; set; }

        /// <summary>
        /// structured_data and local_structured_data are kept as raw bytes; nothing here parses
        /// them.
        /// </summary>
        public byte[] structured_data { get; set; }

        public byte[] local_structured_data { get; set; }

        public long? junk_status { get; set; }

        public string conference_url { get; set; }
    }

    /// <summary>
    /// Besides calendar_id and external_id it maps old_calendar_id and old_external_id, so one
    /// change row can hold two values for each of those columns.
    /// </summary>
    public class CalendarItemChanges
    {
        public long? record { get; set; }

        public long? type { get; set; }

        public long? sequence_number { get; set; }

        public long? calendar_id { get; set; }

        public string external_id { get; set; }

        public string unique_identifier { get; set; }

        public string UUID { get; set; }

        public long? entity_type { get; set; }

        public long? store_id { get; set; }

        public long? has_dirty_instance_attributes { get; set; }

        public long? old_calendar_id { get; set; }

        public string old_external_id { get; set; }
    }

    public class Category
    {
        public long ROWID { get; set; }

        public string name { get; set; }

        public long? entity_type { get; set; }

        public long? hidden { get; set; }
    }

    /// <summary>
    /// Each row pairs owner_id with category_id, both nullable, and carries no other data besides
    /// ROWID.
    /// </summary>
    public class CategoryLink
    {
        public long ROWID { get; set; }

        public long? owner_id { get; set; }

        public long? category_id { get; set; }
    }

    /// <summary>
    /// Holds the same five columns as the contacts namespace's ClientCursor, in another order.
    /// Property order doesn't affect SqlSugar's name-based binding, but the two types stay
    /// distinct, so a value of one can't be assigned to the other.
    /// </summary>
    public class ClientCursor
    {
        public long ROWID { get; set; }

        public string client_identifier { get; set; }

        public long? store_id { get; set; }

        public long? latest_consumed_sequence_number { get; set; }

        public double? latest_consumed_timestamp { get; set; }
    }

    public class ClientCursorConsumed
    {
        public string client_identifier { get; set; }

        public long? consumed_entity_class { get; set; }

        public long? consumed_entity_id { get; set; }

        public long? consumed_change_id { get; set; }

        public long? sequence_number { get; set; }
    }

    public class ClientSequence
    {
        public string client_identifier { get; set; }

        public long? sequence_number { get; set; }
    }

    /// <summary>
    /// contact_id is text, unlike the numeric ids used elsewhere in this file, and owner_id is a
    /// nullable raw number.
    /// </summary>
    public class Contact
    {
        public long ROWID { get; set; }

        public long? owner_id { get; set; }

        public string contact_id { get; set; }
    }

    public class ContactChanges
    {
        public long? record { get; set; }

        public long? type { get; set; }

        public long? sequence_number { get; set; }

        public long? owner_id { get; set; }

        public string contact_id { get; set; }

        public long? store_id { get; set; }

        public long? calendar_id { get; set; }
    }

    /// <summary>
    /// Like Attachment and Alarm, it keeps external_id and external_mod_tag, with external_rep as
    /// opaque bytes. It adds external_folder_id and external_schedule_id, which EventActionChanges
    /// also carries.
    /// </summary>
    public class EventAction
    {
        public long ROWID { get; set; }

        public long? event_id { get; set; }

        public string external_id { get; set; }

        public string external_mod_tag { get; set; }

        public string external_folder_id { get; set; }

        public string external_schedule_id { get; set; }

        public byte[] external_rep { get; set; }
    }

    public class EventActionChanges
    {
        public long? record { get; set; }

        public long? type { get; set; }

        public long? sequence_number { get; set; }

        public long? event_id { get; set; }

        public string external_id { get; set; }

        public string external_folder_id { get; set; }

        public string external_schedule_id { get; set; }

        public long? store_id { get; set; }

        public long? calendar_id { get; set; }
    }
}
