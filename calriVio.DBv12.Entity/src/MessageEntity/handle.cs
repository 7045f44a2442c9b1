/*
 * Maps handle rows. Each pairs a database-assigned ROWID with string fields for the id, its
 * uncanonicalized form, country, service and person_centric_id.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class handle {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string id { get; set; }
        public string country { get; set; }
        public string service { get; set; }
        public string uncanonicalized_id { get; set; }
        public string person_centric_id { get; set; }
    }
}
