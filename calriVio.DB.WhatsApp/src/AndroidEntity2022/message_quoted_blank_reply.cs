/*
 * Per-message row holding parent_group_jid and group_subject as plain strings.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_blank_reply
    {
        public int message_row_id { get; set; }
        public string parent_group_jid { get; set; }
        public string group_subject { get; set; }
    }
}
