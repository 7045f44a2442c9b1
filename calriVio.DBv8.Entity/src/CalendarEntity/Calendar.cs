/*
 * Holds one calendar row as auto-properties with no logic, so every value is stored and returned
 * exactly as set. Value-type columns other than ROWID are Nullable<int>, so a missing value stays
 * null instead of becoming 0. Strings and byte arrays are references and default to null.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Calendar
    {
        /// <summary>
        /// The only non-nullable column: a new instance holds 0 here, so 0 cannot tell an unset key
        /// from one that was stored as 0.
        /// </summary>
        public int ROWID { get; set; }
        public Nullable<int> store_id { get; set; }
        public string title { get; set; }
        public Nullable<int> flags { get; set; }
        public string color { get; set; }
        public string symbolic_color_name { get; set; }
        public Nullable<int> color_is_display { get; set; }
        public string type { get; set; }
        public Nullable<int> supported_entity_types { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string external_id_tag { get; set; }
        /// <summary>
        /// external_rep, bulk_requests and digest keep raw bytes. The setter stores the array
        /// reference itself, so later changes to that array show through this object.
        /// </summary>
        public byte[] external_rep { get; set; }
        public Nullable<int> display_order { get; set; }
        public string UUID { get; set; }
        public string shared_owner_name { get; set; }
        public string shared_owner_email { get; set; }
        public Nullable<int> sharing_status { get; set; }
        public Nullable<int> sharing_invitation_response { get; set; }
        public string published_URL { get; set; }
        public Nullable<int> is_published { get; set; }
        public Nullable<int> invitation_status { get; set; }
        public string sync_token { get; set; }
        public Nullable<int> self_identity_id { get; set; }
        public string self_identity_email { get; set; }
        public Nullable<int> owner_identity_id { get; set; }
        public string owner_identity_email { get; set; }
        public string notes { get; set; }
        public byte[] bulk_requests { get; set; }
        public string subcal_account_id { get; set; }
        public string push_key { get; set; }
        public byte[] digest { get; set; }
    }
}
