/*
 * Holds one row of the calendar item table as a mutable object with a public getter and setter per
 * column, and it does no work of its own: a reader creates it, assigns the columns it read and
 * hands it on. There is no constructor, so every nullable property starts as null and ROWID starts
 * at 0 until assigned. Column types are kept as stored: integers as Int64?, timestamps as Double?,
 * text as string and blobs as Byte[], with no conversion or validation. Nothing ties properties
 * together, so paired values such as a date and its time zone string, or a start and end date, can
 * be set independently and can disagree unless the caller checks them.
 */
using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ROWID is the only non-nullable column, so an instance that was never filled reports 0 rather
    /// than null, and code that uses it as a key has to tell those apart itself. Date columns such
    /// as start_date, end_date, due_date and last_modified are raw Double values that nothing here
    /// turns into DateTime, and a null means the column was empty. Flag and status columns such as
    /// flags, status, modified_properties and availability stay raw Int64 values with no bit or
    /// enum decoding. The *_id columns hold numbers of rows in other tables by name only; this
    /// class does not resolve or check them.
    /// </summary>
    public class CalendarItemModel
    {
        /// <summary>
        /// ZCALENDARITEM.Z_PK
        /// </summary>
        public Int64 ROWID { get;set;}
        /// <summary>
        /// ZCALENDARITEM.ZSUMMARY
        /// </summary>
        public string summary { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZLOCATIONID
        /// </summary>
        public Int64? location_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCLIENTLOCATIONID
        /// </summary>
        public Int64? client_location_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZDESCRIPTION
        /// </summary>
        public string description { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSTARTDATE
        /// </summary>
        public Double? start_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSTARTTZ
        /// </summary>
        public string start_tz { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZENDDATE
        /// </summary>
        public Double? end_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZENDTZ
        /// </summary>
        public string end_tz { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZALLDAY
        /// </summary>
        public Int64? all_day { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZORIGINALITEMID
        /// </summary>
        public Int64? orig_item_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZORIGINALDATE
        /// </summary>
        public Double? orig_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZORGANIZERID
        /// </summary>
        public Int64? organizer_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSELFATTENDEEID
        /// </summary>
        public Int64? self_attendee_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSTATUS
        /// </summary>
        public Int64? status { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZINVITATIONSTATUS
        /// </summary>
        public Int64? invitation_status { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZAVAILABILITY
        /// </summary>
        public Int64? availability { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZPRIVACYLEVEL
        /// </summary>
        public Int64? privacy_level { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZURL
        /// </summary>
        public string url { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZLASTMODIFIED
        /// </summary>
        public Double? last_modified { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSEQUENCENUM
        /// </summary>
        public Int64? sequence_num { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZBIRTHDAYID
        /// </summary>
        public Int64? birthday_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZMODIFIEDPROPERTIES
        /// </summary>
        public Int64? modified_properties { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZEXTERNALTRACKINGSTATUS
        /// </summary>
        public Int64? external_tracking_status { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZEXTERNALID
        /// </summary>
        public string external_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZEXTERNALMODTAG
        /// </summary>
        public string external_mod_tag { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZUNIQUEIDENTIFIER
        /// </summary>
        public string unique_identifier { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZEXTERNALSCHEDULEID
        /// </summary>
        public string external_schedule_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZEXTERNALREP
        /// </summary>
        public Byte[] external_rep { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZRESPONSECOMMENT
        /// </summary>
        public string response_comment { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZLASTSYNCEDRESPONSECOMMENT
        /// </summary>
        public string last_synced_response_comment { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZHIDDEN
        /// </summary>
        public Int64? hidden { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZHASRECURRENCES
        /// </summary>
        public Int64? has_recurrences { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZHASATTENDEES
        /// </summary>
        public Int64? has_attendees { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZUUID
        /// </summary>
        public string UUID { get; set;}
        /// <summary>
        /// ZCALENDARITEM.Z_ENT
        /// </summary>
        public Int64? entity_type { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZPRIORITY
        /// </summary>
        public Int64? priority { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZDUEDATE
        /// </summary>
        public Double? due_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZDUETZ
        /// </summary>
        public string due_tz { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZDUEALLDAY
        /// </summary>
        public Int64? due_all_day { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCOMPLETIONDATE
        /// </summary>
        public Double? completion_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCREATIONDATE
        /// </summary>
        public Double? creation_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZACTION
        /// </summary>
        public string action { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZAPPLINK
        /// </summary>
        public Byte[] app_link { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZDISPLAYORDER
        /// </summary>
        public Int64? display_order { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCREATEDBYID
        /// </summary>
        public Int64? created_by_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZMODIFIEDBYID
        /// </summary>
        public Int64? modified_by_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSHAREDITEMCREATEDDATE
        /// </summary>
        public Double? shared_item_created_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSHAREDITEMCREATEDTZ
        /// </summary>
        public string shared_item_created_tz { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSHAREDITEMMODIFIEDDATE
        /// </summary>
        public Double? shared_item_modified_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSHAREDITEMMODIFIEDTZ
        /// </summary>
        public string shared_item_modified_tz { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZINVITATIONCHANGEDPROPERTIES
        /// </summary>
        public Int64? invitation_changed_properties { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZDEFAULTALARMREMOVED
        /// </summary>
        public Int64? default_alarm_removed { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZPHANTOMMASTER
        /// </summary>
        public Int64? phantom_master { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZPARTICIPATIONSTATUSMODIFIEDDATE
        /// </summary>
        public Double? participation_status_modified_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCALENDARSCALE
        /// </summary>
        public string calendar_scale { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZTRAVELTIME
        /// </summary>
        public Int64? travel_time { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZTRAVELADVISORYBEHAVIOR
        /// </summary>
        public Int64? travel_advisory_behavior { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSTARTLOCATIONID
        /// </summary>
        public Int64? start_location_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZENDLOCATIONID
        /// </summary>
        public Int64? end_location_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSUGGESTEDEVENTINFO
        /// </summary>
        public Int64? suggested_event_info_id { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZFIRSTALERTDATE
        /// </summary>
        public Double? first_alert_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZPROPOSEDSTARTDATE
        /// </summary>
        public Double? proposed_start_date { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCANFORWARD
        /// </summary>
        public Int64? can_forward { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZLOCATIONPREDICTIONSTATE
        /// </summary>
        public Int64? location_prediction_state { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZFIREDTTL
        /// </summary>
        public Int64? fired_ttl { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZDISALLOWPROPOSENEWTIME
        /// </summary>
        public Int64? disallow_propose_new_time { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZSTRUCTUREDDATA
        /// </summary>
        public Byte[] structured_data { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZLOCALSTRUCTUREDDATA
        /// </summary>
        public Byte[] local_structured_data { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZJUNKSTATUS
        /// </summary>
        public Int64? junk_status { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCONFERENCEURL
        /// </summary>
        public string conference_url { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCONTACTIDENTIFIER
        /// </summary>
        public string contact_identifier { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZRECURRENCESET
        /// </summary>
        public string recurrence_set { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZFLAGS
        /// </summary>
        public Int64? flags { get; set;}
        /// <summary>
        /// ZCALENDARITEM.ZCONTACTNAME
        /// </summary>
        public string contact_name { get; set;}
    }
}
