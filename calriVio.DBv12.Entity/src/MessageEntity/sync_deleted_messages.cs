/*
 * Maps sync_deleted_messages rows, each holding a database-assigned ROWID plus guid and recordID
 * strings for one entry.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class sync_deleted_messages {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string guid { get; set; }
        public string recordID { get; set; }
    }
}
