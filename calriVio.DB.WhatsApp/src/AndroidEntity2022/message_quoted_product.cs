/*
 * Quoted product row that matches message_product column for column, from the owner and ids
 * through amounts, url, body and footer.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_product
    {
        public int message_row_id { get; set; }
        public int? business_owner_jid { get; set; }
        public string product_id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string currency_code { get; set; }
        public int? amount_1000 { get; set; }
        public string retailer_id { get; set; }
        public string url { get; set; }
        public int? product_image_count { get; set; }
        /// <summary>
        /// sale_amount_1000 is separate from amount_1000 and may be null on its own.
        /// </summary>
        public int? sale_amount_1000 { get; set; }
        public string body { get; set; }
        public string footer { get; set; }
    }
}
