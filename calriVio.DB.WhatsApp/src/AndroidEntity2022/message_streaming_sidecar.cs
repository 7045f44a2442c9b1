/*
 * Per-message row that keeps sidecar and chunk_lengths as raw bytes, with an optional timestamp.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_streaming_sidecar
    {
        public int message_row_id { get; set; }
        public byte[] sidecar { get; set; }
        public byte[] chunk_lengths { get; set; }
        public int? timestamp { get; set; }
    }
}
