/*
 * Quoted media row holding a subset of message_media's columns plus a thumbnail blob. It has no
 * chat, transcoding, scan, sidecar, face or partial-hash fields.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_media
    {
        public int message_row_id { get; set; }
        public string media_job_uuid { get; set; }
        public int? transferred { get; set; }
        public string file_path { get; set; }
        public int? file_size { get; set; }
        /// <summary>
        /// media_key is raw bytes, while file_hash and enc_file_hash below are strings.
        /// </summary>
        public byte[] media_key { get; set; }
        public int? media_key_timestamp { get; set; }
        public int? width { get; set; }
        public int? height { get; set; }
        public string direct_path { get; set; }
        public string message_url { get; set; }
        public string mime_type { get; set; }
        public int? file_length { get; set; }
        public string media_name { get; set; }
        public string file_hash { get; set; }
        public int? media_duration { get; set; }
        public int? page_count { get; set; }
        public string enc_file_hash { get; set; }
        /// <summary>
        /// thumbnail has no counterpart in message_media.
        /// </summary>
        public byte[] thumbnail { get; set; }
        public string media_caption { get; set; }
    }
}
