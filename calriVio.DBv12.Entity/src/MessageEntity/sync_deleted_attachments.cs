/*
 * Maps sync_deleted_attachments rows, each holding a database-assigned ROWID plus guid and
 * recordID strings for one entry.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class sync_deleted_attachments {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string guid { get; set; }
        public string recordID { get; set; }
    }
}
