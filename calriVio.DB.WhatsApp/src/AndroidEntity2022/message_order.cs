/*
 * Per-message order row holding the order id, title, thumbnail bytes, counts, status, seller,
 * token and currency. message_quoted_order declares the same columns.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_order
    {
        public int message_row_id { get; set; }
        public string order_id { get; set; }
        public byte[] thumbnail { get; set; }
        public string order_title { get; set; }
        public int? item_count { get; set; }
        public int? status { get; set; }
        public int? surface { get; set; }
        public string message { get; set; }
        public int? seller_jid { get; set; }
        public string token { get; set; }
        public string currency_code { get; set; }
        /// <summary>
        /// total_amount_1000 is int?, so it holds at most int.MaxValue.
        /// </summary>
        public int? total_amount_1000 { get; set; }
    }
}
