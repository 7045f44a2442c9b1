/*
 * Per-message row holding shared_secret as raw bytes next to message_row_id.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_broadcast_ephemeral
    {
        public int message_row_id { get; set; }
        public byte[] shared_secret { get; set; }
    }
}
