/*
 * Per-message row holding only a thumbnail blob.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_text
    {
        public int message_row_id { get; set; }
        public byte[] thumbnail { get; set; }
    }
}
