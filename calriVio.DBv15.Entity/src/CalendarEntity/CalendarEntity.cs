/*
 * Holds one plain class per calendar table. Each class has only public auto-properties and an
 * empty constructor, so all reading, writing and checking happens in the code that fills the
 * objects. Most row classes start with a non-nullable int ROWID. The ...Changes classes have no
 * ROWID and instead start with nullable record, type and sequence_number fields. Nearly every
 * other number is nullable, so a missing value stays null rather than becoming 0. The classes
 * share no state, call one another nowhere and need no call order.
 */
namespace calriVio.DBv15.Entity.CalendarEntity
{
    /// <summary>
    /// Only ROWID is a plain int here, so a new CalendarItem reads 0 for it until set; every other
    /// number reads null and every string or array reads null.
    /// </summary>
    public class CalendarItem
    {
        /// <summary>
        /// This matches the implicit default constructor exactly. It keeps new CalendarItem() and
        /// any where T : new() constraint working even if another constructor is added later.
        /// </summary>
        public CalendarItem() { }
        public int ROWID { get; set; }
        public string summary { get; set; }
        public int? location_id { get; set; }
        public int? client_location_id { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Dates in this class are held as double? and are never converted here. Null means no
        /// value, which differs from 0.0.
        /// </summary>
        public double? start_date { get; set; }
        public string start_tz { get; set; }
        public double? end_date { get; set; }
        public string end_tz { get; set; }
        /// <summary>
        /// all_day, hidden, has_recurrences and similar fields are int?, not bool. Whatever integer
        /// is stored is kept as is, and null stays distinct from 0.
        /// </summary>
        public int? all_day { get; set; }
        public int? calendar_id { get; set; }
        public int? orig_item_id { get; set; }
        public double? orig_date { get; set; }
        public int? organizer_id { get; set; }
        public int? self_attendee_id { get; set; }
        public int? status { get; set; }
        public int? invitation_status { get; set; }
        public int? availability { get; set; }
        public int? privacy_level { get; set; }
        public string url { get; set; }
        public double? last_modified { get; set; }
        public int? sequence_num { get; set; }
        public int? birthday_id { get; set; }
        public int? modified_properties { get; set; }
        public int? external_tracking_status { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string unique_identifier { get; set; }
        public string external_schedule_id { get; set; }
        /// <summary>
        /// The byte[] fields (external_rep, app_link, structured_data, local_structured_data) store
        /// the array reference itself, because an auto-property setter copies nothing. Changing the
        /// array after assigning it also changes what this object holds.
        /// </summary>
        public byte[] external_rep { get; set; }
        public string response_comment { get; set; }
        public string last_synced_response_comment { get; set; }
        public int? hidden { get; set; }
        public int? has_recurrences { get; set; }
        public int? has_attendees { get; set; }
        public string UUID { get; set; }
        public int? entity_type { get; set; }
        public int? priority { get; set; }
        public double? due_date { get; set; }
        public string due_tz { get; set; }
        public int? due_all_day { get; set; }
        public double? completion_date { get; set; }
        public double? creation_date { get; set; }
        public string action { get; set; }
        public byte[] app_link { get; set; }
        public int? display_order { get; set; }
        public int? created_by_id { get; set; }
        public int? modified_by_id { get; set; }
        public double? shared_item_created_date { get; set; }
        public string shared_item_created_tz { get; set; }
        public double? shared_item_modified_date { get; set; }
        public string shared_item_modified_tz { get; set; }
        public int? invitation_changed_properties { get; set; }
        public int? default_alarm_removed { get; set; }
        public int? phantom_master { get; set; }
        public double? participation_status_modified_date { get; set; }
        public string calendar_scale { get; set; }
        public int? travel_time { get; set; }
        public int? travel_advisory_behavior { get; set; }
        public int? start_location_id { get; set; }
        public int? end_location_id { get; set; }
        public int? suggested_event_info_id { get; set; }
        public double? first_alert_date { get; set; }
        public double? proposed_start_date { get; set; }
        public int? can_forward { get; set; }
        public int? location_prediction_state { get; set; }
        public int? fired_ttl { get; set; }
        public int? disallow_propose_new_time { get; set; }
        public byte[] structured_data { get; set; }
        public byte[] local_structured_data { get; set; }
        public int? junk_status { get; set; }
        public string conference_url { get; set; }
        public string contact_identifier { get; set; }
        public string recurrence_set { get; set; }
        /// <summary>
        /// flags is a single int?, so it holds at most 32 bits or null.
        /// </summary>
        public int? flags { get; set; }
        public string contact_name { get; set; }
    }

    /// <summary>
    /// Has no ROWID. record, type and sequence_number are all nullable, so nothing in the type
    /// requires a change object to name its record.
    /// </summary>
    public class CalendarItemChanges
    {
        public CalendarItemChanges() { }
        public int? record { get; set; }
        public int? type { get; set; }
        public int? sequence_number { get; set; }
        /// <summary>
        /// summary, description, start_date and the other fields that share names with CalendarItem
        /// are int? here, not string or double?. A value cannot be assigned from a CalendarItem
        /// property of the same name without a conversion.
        /// </summary>
        public int? summary { get; set; }
        public int? location_id { get; set; }
        public int? description { get; set; }
        public int? start_date { get; set; }
        public int? start_tz { get; set; }
        public int? end_date { get; set; }
        public int? end_tz { get; set; }
        public int? all_day { get; set; }
        public int? calendar_id { get; set; }
        public string external_id { get; set; }
        public string unique_identifier { get; set; }
        public string UUID { get; set; }
        public int? entity_type { get; set; }
        public string recurrence_set { get; set; }
        public int? store_id { get; set; }
        public int? has_dirty_instance_attributes { get; set; }
        /// <summary>
        /// old_calendar_id and old_external_id sit beside calendar_id and external_id, so one
        /// object can hold both the old and the current value at the same time.
        /// </summary>
        public int? old_calendar_id { get; set; }
        public string old_external_id { get; set; }
    }

    public class Category
    {
        public Category() { }
        public int ROWID { get; set; }
        public string name { get; set; }
        public int? entity_type { get; set; }
        public int? hidden { get; set; }
    }

    /// <summary>
    /// Links rows by bare int? ids only. Nothing here checks that owner_id or category_id matches
    /// an existing Category or owner object.
    /// </summary>
    public class CategoryLink
    {
        public CategoryLink() { }
        public int ROWID { get; set; }
        public int? owner_id { get; set; }
        public int? category_id { get; set; }
    }

    /// <summary>
    /// latest_consumed_sequence_number is int?, like the sequence_number fields of the ...Changes
    /// classes. Comparisons must handle null: in C#, both null &gt; 5 and 5 &gt; null are false, so
    /// a null cursor never counts as ahead or behind.
    /// </summary>
    public class ClientCursor
    {
        public ClientCursor() { }
        public int ROWID { get; set; }
        public string client_identifier { get; set; }
        public int? store_id { get; set; }
        public int? latest_consumed_sequence_number { get; set; }
        public double? latest_consumed_timestamp { get; set; }
    }

    /// <summary>
    /// Has no ROWID, and nothing in the class marks which fields tell one instance from another.
    /// </summary>
    public class ClientCursorConsumed
    {
        public ClientCursorConsumed() { }
        public string client_identifier { get; set; }
        public int? consumed_entity_class { get; set; }
        public int? consumed_entity_id { get; set; }
        public int? consumed_change_id { get; set; }
        public int? sequence_number { get; set; }
    }

    public class ClientSequence
    {
        public ClientSequence() { }
        public string client_identifier { get; set; }
        public int? sequence_number { get; set; }
    }

    /// <summary>
    /// owner_id is a bare int?. Nothing here ties it to a CalendarItem object or checks that the
    /// two match.
    /// </summary>
    public class Conference
	{
		public Conference() {}
		public int ROWID { get; set; }
		public string uuid { get; set; }
		public int? owner_id { get; set; }
		public string url { get; set; }
		public string feature { get; set; }
		public string info { get; set; }
		public string language { get; set; }
		public string region { get; set; }
	}

	public class Contact
	{
		public Contact() {}
		public int ROWID { get; set; }
		public int? owner_id { get; set; }
		public string contact_id { get; set; }
	}

	/// <summary>
	/// store_id and calendar_id are repeated next to owner_id. Those values are therefore on the
	/// change object itself, even when no owner object is loaded.
	/// </summary>
	public class ContactChanges
	{
		public ContactChanges() {}
		public int? record { get; set; }
		public int? type { get; set; }
		public int? sequence_number { get; set; }
		public int? owner_id { get; set; }
		public string contact_id { get; set; }
		public int? store_id { get; set; }
		public int? calendar_id { get; set; }
	}

    public class EventAction
    {
        public EventAction() { }
		public int ROWID { get; set; }
		public int? event_id { get; set; }
		public string external_id { get; set; }
		public string external_mod_tag { get; set; }
		public string external_folder_id { get; set; }
		public string external_schedule_id { get; set; }
		public byte[] external_rep { get; set; }
    }

    /// <summary>
    /// EventActionChanges omits external_mod_tag and external_rep from EventAction and adds
    /// store_id and calendar_id. It is not a field-for-field copy, so mapping between the two must
    /// be done by name.
    /// </summary>
    public class EventActionChanges
    {
        public EventActionChanges() { }
		public int? record { get; set; }
		public int? type { get; set; }
		public int? sequence_number { get; set; }
		public int? event_id { get; set; }
		public string external_id { get; set; }
		public string external_folder_id { get; set; }
		public string external_schedule_id { get; set; }
		public int? store_id { get; set; }
		public int? calendar_id { get; set; }
    }

    /// <summary>
    /// date is double? here and also in ExceptionDateChanges, so values copy across directly,
    /// unlike the int? fields of CalendarItemChanges.
    /// </summary>
    public class ExceptionDate
    {
        public ExceptionDate() { }
		public int ROWID { get; set; }
		public int? owner_id { get; set; }
		public double? date { get; set; }
		public int? sync_order { get; set; }
    }

    public class ExceptionDateChanges
    {
        public ExceptionDateChanges() { }
		public int? record { get; set; }
		public int? type { get; set; }
		public int? sequence_number { get; set; }
		public int? owner_id { get; set; }
		public double? date { get; set; }
		public int? store_id { get; set; }
		public int? calendar_id { get; set; }
    }

    /// <summary>
    /// Holds only strings and no ROWID; every field starts null. ShareeChanges repeats these same
    /// four field names with the same string type.
    /// </summary>
    public class Identity
    {
        public Identity() { }
		public string display_name { get; set; }
		public string address { get; set; }
		public string first_name { get; set; }
		public string last_name { get; set; }
    }

    /// <summary>
    /// Has five separate owner fields, from item_owner_id through client_loc_owner_id, each int?.
    /// Nothing in the class limits how many of them are set at once.
    /// </summary>
    public class Location
    {
        public Location() { }
		public int ROWID { get; set; }
		public string title { get; set; }
		public string address { get; set; }
		public double? latitude { get; set; }
		public double? longitude { get; set; }
		public int? reference_frame { get; set; }
		public string address_book_id { get; set; }
		public byte[] mapkit_handle { get; set; }
		public double? radius { get; set; }
		public string routing { get; set; }
		public string derived_from { get; set; }
		public int? item_owner_id { get; set; }
		public int? alarm_owner_id { get; set; }
		public int? start_loc_owner_id { get; set; }
		public int? end_loc_owner_id { get; set; }
		public int? client_loc_owner_id { get; set; }
    }

    public class Notification
    {
        public Notification() { }
		public int ROWID { get; set; }
		public int? entity_type { get; set; }
		public int? calendar_id { get; set; }
		public int? invite_reply_calendar_id { get; set; }
		public string external_id { get; set; }
		public string external_mod_tag { get; set; }
		public string UUID { get; set; }
		public string summary { get; set; }
		public double? creation_date { get; set; }
		public double? last_modified { get; set; }
		public int? status { get; set; }
		public string host_url { get; set; }
		public string in_reply_to { get; set; }
		public int? identity_id { get; set; }
		public int? alerted { get; set; }
    }

    public class NotificationChanges
    {
        public NotificationChanges() { }
        public int? record { get; set; }
		public int? type { get; set; }
		public int? sequence_number { get; set; }
		public int? entity_type { get; set; }
		public int? calendar_id { get; set; }
		public int? invite_reply_calendar_id { get; set; }
		public string external_id { get; set; }
		public string UUID { get; set; }
		public int? store_id { get; set; }
    }

    /// <summary>
    /// Has no ROWID and every field is nullable, so a new instance is all null.
    /// </summary>
    public class OccurrenceCache
    {
        public OccurrenceCache() { }
		public double? day { get; set; }
		public int? event_id { get; set; }
		public int? calendar_id { get; set; }
		public int? store_id { get; set; }
		public double? occurrence_date { get; set; }
		public double? occurrence_start_date { get; set; }
		public double? occurrence_end_date { get; set; }
    }

    /// <summary>
    /// calendar_id and day are non-nullable here, unlike in OccurrenceCache. A new instance reads 0
    /// and 0.0 for them, and a null from the source has to be handled before assignment because
    /// these fields cannot hold it.
    /// </summary>
    public class OccurrenceCacheDays
    {
        public OccurrenceCacheDays() { }
		public int calendar_id { get; set; }
		public int? store_id { get; set; }
		public double day { get; set; }
		public int? count { get; set; }
    }

	public class Participant
	{
		public Participant() {}
		public int ROWID { get; set; }
		public int? entity_type { get; set; }
		public int? type { get; set; }
		public int? status { get; set; }
		public int? pending_status { get; set; }
		public int? role { get; set; }
		public int? identity_id { get; set; }
		public int? owner_id { get; set; }
		public byte[] external_rep { get; set; }
		public string UUID { get; set; }
		public string email { get; set; }
		public string phone_number { get; set; }
		public int? is_self { get; set; }
		public string comment { get; set; }
		public int? schedule_agent { get; set; }
		public int? flags { get; set; }
		/// <summary>
		/// last_modified, proposed_start_date and comment_last_modified are separate double?
		/// fields. Setting one does not update the others.
		/// </summary>
		public double? last_modified { get; set; }
		public double? proposed_start_date { get; set; }
		public string invited_by { get; set; }
		public int? proposed_start_date_status { get; set; }
		public int? schedule_status { get; set; }
		public double? comment_last_modified { get; set; }
	}

    public class ParticipantChanges
    {
        public ParticipantChanges() { }
		public int? record { get; set; }
		public int? type { get; set; }
		public int? sequence_number { get; set; }
		public int? entity_type { get; set; }
		public int? status { get; set; }
		public int? role { get; set; }
        public int? owner_id { get; set; }
		public string UUID { get; set; }
		public string email { get; set; }
		public string phone_number { get; set; }
		public string comment { get; set; }
		public int? store_id { get; set; }
		public int? calendar_id { get; set; }
    }

    /// <summary>
    /// count and end_date are both nullable and independent. The class does not force exactly one
    /// of them to be set, so both or neither may be present.
    /// </summary>
    public class Recurrence
    {
        public Recurrence() { }
		public int ROWID { get; set; }
		public int? frequency { get; set; }
		public int? interval { get; set; }
		public int? week_start { get; set; }
		public int? count { get; set; }
		public double? cached_end_date { get; set; }
		public string cached_end_date_tz { get; set; }
		public double? end_date { get; set; }
		public string specifier { get; set; }
		public int? by_month_months { get; set; }
		public int? owner_id { get; set; }
		public string external_id { get; set; }
		public string external_mod_tag { get; set; }
		public string external_id_tag { get; set; }
		public byte[] external_rep { get; set; }
		public string UUID { get; set; }
    }

    public class RecurrenceChanges
    {
        public RecurrenceChanges() { }
		public int? record { get; set; }
		public int? type { get; set; }
		public int? sequence_number { get; set; }
		public string external_id { get; set; }
		public int? store_id { get; set; }
		/// <summary>
		/// event_id_tomb and end_date_tomb stand where event_id and end_date would be; this class
		/// has no fields by those plain names.
		/// </summary>
		public int? event_id_tomb { get; set; }
		public int? calendar_id { get; set; }
		public double? end_date_tomb { get; set; }
		public string UUID { get; set; }
    }

    /// <summary>
    /// create_count, update_count and delete_count are int?. Adding them with + gives null if any
    /// of them is null: 3 + null is null, not 3. Use GetValueOrDefault() when a total is needed.
    /// </summary>
    public class ResourceChange
    {
        public ResourceChange() { }
		public int ROWID { get; set; }
		public int? notification_id { get; set; }
		public int? calendar_id { get; set; }
		public int? calendar_item_id { get; set; }
		public int? identity_id { get; set; }
		public int? change_type { get; set; }
		public double? timestamp { get; set; }
		public int? changed_properties { get; set; }
		public int? create_count { get; set; }
		public int? update_count { get; set; }
		public int? delete_count { get; set; }
		public string deleted_summary { get; set; }
		public double? deleted_start_date { get; set; }
		public int? alerted { get; set; }
		public int? public_status { get; set; }
    }

    /// <summary>
    /// day and task_id are non-nullable, so a new instance reads 0.0 and 0 for them, while
    /// date_for_sorting, completed and count start as null.
    /// </summary>
    public class ScheduledTaskCache
    {
        public ScheduledTaskCache() { }
		public double day { get; set; }
		public double? date_for_sorting { get; set; }
		public int? completed { get; set; }
		public int task_id { get; set; }
		public int? count { get; set; }
    }

    public class Sharee
    {
        public Sharee() { }
		public int ROWID { get; set; }
		public int? owner_id { get; set; }
		public string external_id { get; set; }
		public byte[] external_rep { get; set; }
		public string UUID { get; set; }
		public int? identity_id { get; set; }
		public int? status { get; set; }
		public int? access_level { get; set; }
    }


    /// <summary>
    /// Besides the Sharee fields, this class carries display_name, address, first_name and
    /// last_name, the same four strings as Identity, alongside store_id and calendar_id.
    /// </summary>
    public class ShareeChanges
    {
        public ShareeChanges() { }
        public int? record { get; set; }
		public int? type { get; set; }
		public int? sequence_number { get; set; }
		public int? owner_id { get; set; }
		public string UUID { get; set; }
		public int? status { get; set; }
		public int? access_level { get; set; }
		public string display_name { get; set; }
		public string address { get; set; }
		public int? store_id { get; set; }
		public int? calendar_id { get; set; }
		public string first_name { get; set; }
		public string last_name { get; set; }
    }

	/// <summary>
	/// flags and flags2 are separate int? fields, each holding at most 32 bits or null.
	/// default_alarm_offset and default_all_day_alarm_offset also appear in StoreChanges with the
	/// same int? type.
	/// </summary>
	public class Store
	{
		public Store() {}
		public int ROWID { get; set; }
		public string name { get; set; }
		public int? default_alarm_offset { get; set; }
		public int? type { get; set; }
		public string constraint_path { get; set; }
		public int? disabled { get; set; }
		public string external_id { get; set; }
		public string persistent_id { get; set; }
		public int? flags { get; set; }
		public string creator_bundle_id { get; set; }
		public string creator_code_signing_identity { get; set; }
		public int? only_creator_can_modify { get; set; }
		public string external_mod_tag { get; set; }
		public int? preferred_event_private_value { get; set; }
		public int? strictest_event_private_value { get; set; }
		public int? last_sync_error { get; set; }
		public double? last_sync_start { get; set; }
		public double? last_sync_end { get; set; }
		public string delegated_account_owner_store_id { get; set; }
		public int? delegated_account_default_calendar_for_new_events_id { get; set; }
		public int? shows_notifications { get; set; }
		public int? flags2 { get; set; }
		public byte[] last_sync_error_data { get; set; }
		public int? display_order { get; set; }
		public string owner_name { get; set; }
		public int? default_all_day_alarm_offset { get; set; }
	}

	/// <summary>
	/// Besides record, type and sequence_number, this class carries only the two alarm offset
	/// fields from Store, so values copy across from Store without conversion.
	/// </summary>
	public class StoreChanges
	{
		public StoreChanges() {}
		public int? record { get; set; }
		public int? type { get; set; }
		public int? sequence_number { get; set; }
		public int? default_alarm_offset { get; set; }
		public int? default_all_day_alarm_offset { get; set; }
	}

    public class SuggestedEventInfo
    {
        public SuggestedEventInfo() { }
		public int ROWID { get; set; }
		public int? owner_id { get; set; }
		public string opaque_key { get; set; }
		public string unique_key { get; set; }
		public int? changed_fields { get; set; }
		public int? changes_acknowledged { get; set; }
		public double? timestamp { get; set; }
		public string extraction_group_identifier { get; set; }
    }

    /// <summary>
    /// Both key and value are strings, and there is no ROWID. Nothing here checks that keys are
    /// unique, so a list of these objects may hold the same key twice.
    /// </summary>
    public class _SqliteDatabaseProperties
    {
        public _SqliteDatabaseProperties() { }
		public string key { get; set; }
		public string value { get; set; }
    }

}
