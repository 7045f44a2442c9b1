/*
 * One vertex of an annotation, with optional x and y coordinates and a sort_order that can order
 * it among its siblings.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_media_interactive_annotation_vertex
    {
        public int _id { get; set; }
        public int? message_media_interactive_annotation_row_id { get; set; }
        public double? x { get; set; }
        public double? y { get; set; }
        public int? sort_order { get; set; }
    }
}
