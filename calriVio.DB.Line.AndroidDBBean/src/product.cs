/*
 * SqlSugar entity describing one product row. Every field is either a string or an int?, so any
 * column can be NULL and nothing here enforces a value.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class product
    {
        public product() { }
        public string product_id { get; set; }
        public string billing_item_id { get; set; }
        public string type { get; set; }
        public string name { get; set; }
        public string author { get; set; }
        public string details { get; set; }
        public string copyright { get; set; }
        public string notice { get; set; }
        /// <summary>
        /// Version is kept twice, as an int? and as a string beside it; the same pair repeats for
        /// latest_version and owned_version, and nothing here keeps the two in step.
        /// </summary>
        public int? version { get; set; }
        public string version_string { get; set; }
        public int? latest_version { get; set; }
        public string latest_version_string { get; set; }
        public string app_version_range { get; set; }
        public int? owned { get; set; }
        public int? granted_by_default { get; set; }
        public int? owned_version { get; set; }
        public string owned_version_string { get; set; }
        public int? valid_for { get; set; }
        public int? valid_until { get; set; }
        public int? on_sale { get; set; }
        public string sales_flags { get; set; }
        public int? available_for_present { get; set; }
        public int? available_for_myself { get; set; }
        /// <summary>
        /// Prices are strings, not numbers, so any arithmetic needs parsing first.
        /// </summary>
        public string price { get; set; }
        public string price_in_coin { get; set; }
        public string images { get; set; }
        public int? updated_time { get; set; }
        public int? product_sales_state { get; set; }
    }
}
