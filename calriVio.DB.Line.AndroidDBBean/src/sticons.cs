/*
 * SqlSugar entity in which every field, including sticon_pkg_id, is nullable, so a row may carry
 * no ids at all.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class sticons
    {
        public sticons() { }
        public int? sticon_pkg_id { get; set; }
        public int? sticon_code { get; set; }
        public int? order_num { get; set; }
        public int? sticker_id { get; set; }
        public string keyword { get; set; }
    }
}
