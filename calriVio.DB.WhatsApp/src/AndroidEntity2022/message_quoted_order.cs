/*
 * Quoted order row with the same twelve columns as message_order, including thumbnail bytes and
 * total_amount_1000.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_order
    {
        public int message_row_id { get; set; }
        public string order_id { get; set; }
        public byte[] thumbnail { get; set; }
        public string order_title { get; set; }
        public int? item_count { get; set; }
        public int? status { get; set; }
        public int? surface { get; set; }
        /// <summary>
        /// message is a string column that shares its name with the message row class.
        /// </summary>
        public string message { get; set; }
        public int? seller_jid { get; set; }
        public string token { get; set; }
        public string currency_code { get; set; }
        public int? total_amount_1000 { get; set; }
    }
}
