/*
 * Per-message annotation row with an optional location and a sort_order. Vertex rows carry this
 * row's id in message_media_interactive_annotation_row_id.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_media_interactive_annotation
    {
        public int _id { get; set; }
        public int? message_row_id { get; set; }
        public double? location_latitude { get; set; }
        public double? location_longitude { get; set; }
        public string location_name { get; set; }
        public int? sort_order { get; set; }
    }
}
