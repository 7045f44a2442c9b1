/*
 * SqlSugar maps this class by name to a row of three non-nullable integer columns.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class lid_chat_state
    {
        public int jid_row_id { get; set; }
        public int is_pn_shared { get; set; }
        public int pn_requested_ts { get; set; }
    }
}
