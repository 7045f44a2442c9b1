/*
 * Per-message setting row. user_jid_row_id_csv is kept as a single string and is not split into
 * ids here.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_ephemeral_setting
    {
        public int message_row_id { get; set; }
        public int? setting_duration { get; set; }
        public int? setting_reason { get; set; }
        public string user_jid_row_id_csv { get; set; }
    }
}
