/*
 * SqlSugar entity in which only id is a non-nullable int; every other column is int? and may come
 * back NULL, so readers must check HasValue before using them.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class more_menu_item_status
    {
        public more_menu_item_status() { }
        public int id { get; set; }
        public int? parent_id { get; set; }
        public int? version { get; set; }
        public int? type { get; set; }
        public int? last_tapped_version { get; set; }
        public int? show_new_badge { get; set; }
        public int? show_tab_badge { get; set; }
        public int? first_displayed_time { get; set; }
        public int? last_tapped_time { get; set; }
        public int? is_used_recently_list { get; set; }
    }
}
