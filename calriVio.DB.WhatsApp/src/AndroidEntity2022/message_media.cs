/*
 * Per-message media row covering transfer state, the local file_path and size, key material,
 * dimensions, hashes, duration and caption. message_quoted_media declares a subset of these
 * columns and adds a thumbnail.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_media
    {
        public int message_row_id { get; set; }
        public int? chat_row_id { get; set; }
        /// <summary>
        /// Every column except message_row_id is nullable, so a NULL in any of them comes through
        /// as null instead of a default value.
        /// </summary>
        public int? autotransfer_retry_enabled { get; set; }
        public string multicast_id { get; set; }
        public string media_job_uuid { get; set; }
        public int? transferred { get; set; }
        public int? transcoded { get; set; }
        public string file_path { get; set; }
        public int? file_size { get; set; }
        public int? suspicious_content { get; set; }
        public int? trim_from { get; set; }
        public int? trim_to { get; set; }
        public int? face_x { get; set; }
        public int? face_y { get; set; }
        /// <summary>
        /// media_key and first_scan_sidecar are raw bytes, while the hash columns below are
        /// strings.
        /// </summary>
        public byte[] media_key { get; set; }
        public int? media_key_timestamp { get; set; }
        public int? width { get; set; }
        public int? height { get; set; }
        public int? has_streaming_sidecar { get; set; }
        public int? gif_attribution { get; set; }
        /// <summary>
        /// thumbnail_height_width_ratio is the only double column in this row.
        /// </summary>
        public double? thumbnail_height_width_ratio { get; set; }
        public string direct_path { get; set; }
        public byte[] first_scan_sidecar { get; set; }
        public int? first_scan_length { get; set; }
        public string message_url { get; set; }
        public string mime_type { get; set; }
        public int? file_length { get; set; }
        public string media_name { get; set; }
        /// <summary>
        /// file_hash, enc_file_hash, both partial hashes and original_file_hash are all held as
        /// strings.
        /// </summary>
        public string file_hash { get; set; }
        public int? media_duration { get; set; }
        public int? page_count { get; set; }
        public string enc_file_hash { get; set; }
        public string partial_media_hash { get; set; }
        public string partial_media_enc_hash { get; set; }
        public int? is_animated_sticker { get; set; }
        public string original_file_hash { get; set; }
        public int? mute_video { get; set; }
        public string media_caption { get; set; }
    }
}
