/*
 * SqlSugar entity holding a product_id string plus three int? columns, each of which may be NULL.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class my_theme
    {
        public my_theme() { }
        public string product_id { get; set; }
        public int? orderNum { get; set; }
        public int? notified_expire_before_2week { get; set; }
        public int? notified_expire_before_1week { get; set; }
    }
}
