/*
 * Per-message poll row holding enc_key bytes, an optional selectable_options_count, and
 * non-nullable invalid_state and poll_logging_id.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_poll
    {
        public int message_row_id { get; set; }
        public byte[] enc_key { get; set; }
        public int? selectable_options_count { get; set; }
        public int invalid_state { get; set; }
        public int poll_logging_id { get; set; }
    }
}
