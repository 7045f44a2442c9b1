/*
 * SqlSugar entity tying a package and sticker number to a string tag_id with a non-nullable double
 * weight.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class sticker_auto_suggestion_tag_map
    {
        public sticker_auto_suggestion_tag_map() { }
        public int package_id { get; set; }
        public int sticker_id { get; set; }
        public string tag_id { get; set; }
        public double weight { get; set; }
    }
}
