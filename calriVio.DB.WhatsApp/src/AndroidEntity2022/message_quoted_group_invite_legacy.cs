/*
 * Same nine columns as message_quoted_group_invite, declared as a separate class so it maps to its
 * own table name.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_group_invite_legacy
    {
        public int message_row_id { get; set; }
        public int group_jid_row_id { get; set; }
        public int admin_jid_row_id { get; set; }
        public string group_name { get; set; }
        public string invite_code { get; set; }
        public int? expiration { get; set; }
        public int? invite_time { get; set; }
        public int? expired { get; set; }
        public int group_type { get; set; }
    }
}
