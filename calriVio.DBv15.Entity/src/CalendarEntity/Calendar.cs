/*
 * Calendar row keyed by ROWID that gathers display settings, sharing and identity details,
 * subscription data and sync state as plain nullable columns. color is a string and flags an int?.
 * Sync times such as refresh_date and last_sync_start are double? with no date conversion.
 * external_rep, bulk_requests, digest and last_sync_error_data stay unparsed byte[] values.
 */
namespace calriVio.DBv15.Entity.CalendarEntity {
    public class Calendar {
        public int ROWID {get;set;}
        public int? store_id {get;set;}
        public string title {get;set;}
        public int? flags {get;set;}
        public string color {get;set;}
        public string symbolic_color_name {get;set;}
        public int? color_is_display {get;set;}
        /// <summary>
        /// type is a string here, unlike the int? type in CalendarChanges.
        /// </summary>
        public string type {get;set;}
        public int? supported_entity_types {get;set;}
        public string external_id {get;set;}
        public string external_mod_tag {get;set;}
        public string external_id_tag {get;set;}
        public byte[] external_rep {get;set;}
        public int? display_order {get;set;}
        public string UUID {get;set;}
        public string shared_owner_name {get;set;}
        public string shared_owner_address {get;set;}
        /// <summary>
        /// sharing_status, is_published and invitation_status are int?, so callers must handle null
        /// apart from 0.
        /// </summary>
        public int? sharing_status {get;set;}
        public int? sharing_invitation_response {get;set;}
        public string published_URL {get;set;}
        public int? is_published {get;set;}
        public int? invitation_status {get;set;}
        public string sync_token {get;set;}
        public int? self_identity_id {get;set;}
        public string self_identity_email {get;set;}
        public string self_identity_phone_number {get;set;}
        public int? owner_identity_id {get;set;}
        public string owner_identity_email {get;set;}
        public string owner_identity_phone_number {get;set;}
        public string notes {get;set;}
        public byte[] bulk_requests {get;set;}
        public string subcal_account_id {get;set;}
        public string push_key {get;set;}
        public byte[] digest {get;set;}
        public double? refresh_date {get;set;}
        public string subscription_id {get;set;}
        public int? last_sync_error {get;set;}
        public double? last_sync_start {get;set;}
        public double? last_sync_end {get;set;}
        public byte[] last_sync_error_data {get;set;}
        public string subcal_url {get;set;}
        /// <summary>
        /// refresh_interval is an int? and refresh_date a double?; nothing here derives one from
        /// the other.
        /// </summary>
        public int? refresh_interval {get;set;}
        public string pubcal_account_id {get;set;}
    }
}
