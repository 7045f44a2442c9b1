/*
 * SqlSugar entity for one sticker package row. package_id is the only non-nullable field, and
 * every other number is an int? that may be NULL.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class sticker_package
    {
        public sticker_package() { }
        public int package_id { get; set; }
        public string name { get; set; }
        public int? version { get; set; }
        public int? sticker_type { get; set; }
        public int? sticker_size { get; set; }
        public int? author_id { get; set; }
        /// <summary>
        /// Flags such as is_default, is_subscription and is_sendable are int?, not bool, so they
        /// carry whatever number the column holds, or NULL.
        /// </summary>
        public int? is_default { get; set; }
        public int? suggestion_data_revision_millis { get; set; }
        public string sticker_hash { get; set; }
        public string encrypted_text { get; set; }
        public int? available_for_photo_edit { get; set; }
        public int? is_subscription { get; set; }
        public int? is_show_only { get; set; }
        public int? is_sendable { get; set; }
        public int? order_num { get; set; }
        public int? package_status { get; set; }
        public int? expiration_time_millis { get; set; }
        public int? valid_days { get; set; }
        /// <summary>
        /// download_status and the three time fields after it are separate columns; nothing in this
        /// class ties them together.
        /// </summary>
        public int? download_status { get; set; }
        public int? download_start_time_millis { get; set; }
        public int? download_complete_time_millis { get; set; }
        public int? install_complete_time_millis { get; set; }
    }
}
