/*
 * Per-message campaign row holding campaign_id, an optional duration and first_seen_timestamp, and
 * an action link url with a button title.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_status_psa_campaign
    {
        public int message_row_id { get; set; }
        public string campaign_id { get; set; }
        public int? duration { get; set; }
        public int? first_seen_timestamp { get; set; }
        public string action_link_url { get; set; }
        public string action_link_button_title { get; set; }
    }
}
