/*
 * Per-message row for linked external content. It holds title and body text, a media type, two
 * thumbnail byte arrays, and URL and source strings.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_external_ad_content
    {
        public int message_row_id { get; set; }
        public string title { get; set; }
        public string body { get; set; }
        public int? media_type { get; set; }
        public string thumbnail_url { get; set; }
        public byte[] full_thumbnail { get; set; }
        public byte[] micro_thumbnail { get; set; }
        public string media_url { get; set; }
        public string source_type { get; set; }
        public string source_id { get; set; }
        public string source_url { get; set; }
        /// <summary>
        /// These three flags are bool?, unlike the int flags used elsewhere in this namespace, and
        /// null stands for a NULL column.
        /// </summary>
        public bool? render_larger_thumbnail { get; set; }
        public bool? show_ad_attribution { get; set; }
        public bool? has_icebreaker_auto_response { get; set; }
    }
}
