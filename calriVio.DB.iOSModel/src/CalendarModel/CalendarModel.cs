/*
 * Holds one calendar row as settable properties keyed by the plain-long ROWID: title, colour,
 * sharing, publishing, identity, sync and subscription columns. Text columns are string and
 * whole-number columns are long?. The refresh and sync times are double?, and bulk_requests,
 * digest, external_rep and last_sync_error_data are raw bytes. No property has an initializer, so
 * a new instance is null everywhere but ROWID, and unlike MessageModel nothing here starts with a
 * ready value.
 */
namespace calriVio.DB.iOSModel.CalendarModel
{
    public class CalendarModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public long? store_id
        {
            get;
            set;
        }
        public string title
        {
            get;
            set;
        }
        public long? flags
        {
            get;
            set;
        }
        public string color
        {
            get;
            set;
        }
        public string symbolic_color_name
        {
            get;
            set;
        }
        /// <summary>
        /// A long? rather than bool, so any stored number is kept unchanged; color beside it is
        /// text.
        /// </summary>
        public long? color_is_display
        {
            get;
            set;
        }
        /// <summary>
        /// Text here, while AlarmModel and the change types keep their type columns as long?, so
        /// the same name carries different kinds of value.
        /// </summary>
        public string type
        {
            get;
            set;
        }
        public long? supported_entity_types
        {
            get;
            set;
        }
        public string external_id
        {
            get;
            set;
        }
        public string external_mod_tag
        {
            get;
            set;
        }
        public string external_id_tag
        {
            get;
            set;
        }
        public byte[] external_rep
        {
            get;
            set;
        }
        public long? display_order
        {
            get;
            set;
        }
        public string UUID
        {
            get;
            set;
        }
        public string shared_owner_name
        {
            get;
            set;
        }
        public string shared_owner_address
        {
            get;
            set;
        }
        public long? sharing_status
        {
            get;
            set;
        }
        public long? sharing_invitation_response
        {
            get;
            set;
        }
        public string published_URL
        {
            get;
            set;
        }
        public long? is_published
        {
            get;
            set;
        }
        public long? invitation_status
        {
            get;
            set;
        }
        public string sync_token
        {
            get;
            set;
        }
        /// <summary>
        /// self_identity_id and owner_identity_id are numbers while their email and phone
        /// companions are text, so each identity is spread over three properties of two types.
        /// </summary>
        public long? self_identity_id
        {
            get;
            set;
        }
        public string self_identity_email
        {
            get;
            set;
        }
        public string self_identity_phone_number
        {
            get;
            set;
        }
        public long? owner_identity_id
        {
            get;
            set;
        }
        public string owner_identity_email
        {
            get;
            set;
        }
        public string owner_identity_phone_number
        {
            get;
            set;
        }
        public string notes
        {
            get;
            set;
        }
        public byte[] bulk_requests
        {
            get;
            set;
        }
        public string subcal_account_id
        {
            get;
            set;
        }
        public string push_key
        {
            get;
            set;
        }
        public byte[] digest
        {
            get;
            set;
        }
        /// <summary>
        /// refresh_date, last_sync_start and last_sync_end are double?, so they may carry
        /// fractions, while last_sync_error is a long? and cannot.
        /// </summary>
        public double? refresh_date
        {
            get;
            set;
        }
        public string subscription_id
        {
            get;
            set;
        }
        public long? last_sync_error
        {
            get;
            set;
        }
        public double? last_sync_start
        {
            get;
            set;
        }
        public double? last_sync_end
        {
            get;
            set;
        }
        public byte[] last_sync_error_data
        {
            get;
            set;
        }
    }
}
