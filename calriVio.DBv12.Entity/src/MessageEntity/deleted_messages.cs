/*
 * Maps deleted_messages rows: a database-assigned ROWID and the guid string of each entry.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class deleted_messages {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string guid { get; set; }
    }
}
