/*
 * Per-message row with an optional is_blocked integer flag.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_system_block_contact
    {
        public int message_row_id { get; set; }
        public int? is_blocked { get; set; }
    }
}
