/*
 * SqlSugar entity in which sticker_id and package_id are the only non-nullable columns; the order,
 * size and popup fields are int? and may be NULL.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class sticker
    {
        public sticker() { }
        public int sticker_id { get; set; }
        public int package_id { get; set; }
        public int? order_num { get; set; }
        public int? image_width { get; set; }
        public int? image_height { get; set; }
        public int? popup_align { get; set; }
        public int? popup_scale { get; set; }
        public int? popup_layer { get; set; }
        public string message_plain_text { get; set; }
        public string default_message_plain_text { get; set; }
    }
}
