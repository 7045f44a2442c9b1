/*
 * Per-message row with an optional old_group_type, a required new_group_type and an optional
 * linked parent group reference.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_system_community_link_changed
    {
        public int message_row_id { get; set; }
        public int? old_group_type { get; set; }
        public int new_group_type { get; set; }
        public int? linked_parent_group_jid_row_id { get; set; }
    }
}
