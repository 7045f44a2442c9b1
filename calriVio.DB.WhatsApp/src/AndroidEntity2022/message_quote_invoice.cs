/*
 * Per-message invoice summary holding amount and note strings, an optional status and
 * attachment_jpeg_thumbnail bytes.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quote_invoice
    {
        public int message_row_id { get; set; }
        public string amount { get; set; }
        public string note { get; set; }
        public int? status { get; set; }
        public byte[] attachment_jpeg_thumbnail { get; set; }
    }
}
