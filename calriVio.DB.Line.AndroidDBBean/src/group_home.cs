/*
 * Plain SqlSugar entity whose property names double as column names; every numeric field is a
 * non-nullable int, so none can hold NULL.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class group_home
    {
        public group_home() { }
        public string home_id { get; set; }
        public string mid { get; set; }
        public int is_group { get; set; }
        public int is_note_newflag { get; set; }
        public int is_album_newflag { get; set; }
        public int newflag_expiredtime { get; set; }
    }
}
