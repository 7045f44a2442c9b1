/*
 * Central message row holding the _id, the owning chat_row_id, key_id and sender, and status,
 * timing, type and text columns. Many other row types in this namespace carry a message_row_id
 * column alongside it.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message
    {
        public int _id { get; set; }
        public int chat_row_id { get; set; }
        public int from_me { get; set; }
        public string key_id { get; set; }
        public int? sender_jid_row_id { get; set; }
        public int? status { get; set; }
        public int? broadcast { get; set; }
        public int? recipient_count { get; set; }
        public string participant_hash { get; set; }
        public int? origination_flags { get; set; }
        public int? origin { get; set; }
        /// <summary>
        /// The three timestamps here are double?, while the add-on and quoted rows use int? for
        /// their timestamps.
        /// </summary>
        public double? timestamp { get; set; }
        public double? received_timestamp { get; set; }
        public double? receipt_server_timestamp { get; set; }
        public int? message_type { get; set; }
        public string text_data { get; set; }
        public int? starred { get; set; }
        public int? lookup_tables { get; set; }
        public int? message_add_on_flags { get; set; }
        public int sort_id { get; set; }
    }
}
