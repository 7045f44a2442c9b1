/*
 * Per-message location row holding coordinates, place text and url, plus live-sharing fields and
 * map_download_status.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_location
    {
        public int message_row_id { get; set; }
        public int? chat_row_id { get; set; }
        public double? latitude { get; set; }
        public double? longitude { get; set; }
        public string place_name { get; set; }
        public string place_address { get; set; }
        public string url { get; set; }
        public int? live_location_share_duration { get; set; }
        public int? live_location_sequence_number { get; set; }
        /// <summary>
        /// The final live coordinates are columns separate from latitude and longitude above, so
        /// filling one pair leaves the other pair untouched.
        /// </summary>
        public double? live_location_final_latitude { get; set; }
        public double? live_location_final_longitude { get; set; }
        public int? live_location_final_timestamp { get; set; }
        public int? map_download_status { get; set; }
    }
}
