/*
 * Quoted location row holding coordinates, place text, url and a thumbnail blob, without the
 * live-sharing columns of message_location.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_location
    {
        public int message_row_id { get; set; }
        public double? latitude { get; set; }
        public double? longitude { get; set; }
        public string place_name { get; set; }
        public string place_address { get; set; }
        public string url { get; set; }
        public byte[] thumbnail { get; set; }
    }
}
