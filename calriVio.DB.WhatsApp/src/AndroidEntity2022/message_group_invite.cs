/*
 * Per-message group invite holding group and admin references, a name, an invite code and timing.
 * message_quoted_group_invite and its legacy class declare the same nine columns.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_group_invite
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
