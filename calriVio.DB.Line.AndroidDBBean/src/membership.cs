/*
 * SqlSugar entity with two string ids and three non-nullable int columns, so no integer field here
 * can be NULL.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class membership
    {
        public membership() { }
        public string id { get; set; }
        public string m_id { get; set; }
        public int is_accepted { get; set; }
        public int updated_time { get; set; }
        public int created_time { get; set; }
    }
}
