/*
 * SqlSugar entity for a sticon package; only sticon_pkg_id is non-nullable.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class sticon_packages
    {
        public sticon_packages() { }
        public int sticon_pkg_id { get; set; }
        /// <summary>
        /// Version fields come in pairs, such as sticon_pkg_ver with downloaded_sticon_pkg_ver;
        /// this class only stores both and compares nothing.
        /// </summary>
        public int? sticon_pkg_ver { get; set; }
        public int? downloaded_sticon_pkg_ver { get; set; }
        public int? meta_data_ver { get; set; }
        public int? downloaded_meta_data_ver { get; set; }
        public int? new_flag_ver { get; set; }
        public int? confirmed_new_flag_ver { get; set; }
        public int? order_num { get; set; }
        public int? sticker_pkg_id { get; set; }
        public int? sticker_pkg_ver { get; set; }
        public int? auto_suggestion_data_revision { get; set; }
    }
}
