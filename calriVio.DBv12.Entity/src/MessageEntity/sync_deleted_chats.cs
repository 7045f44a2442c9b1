/*
 * Maps sync_deleted_chats rows, each holding a database-assigned ROWID, guid and recordID strings,
 * and a nullable long timestamp.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class sync_deleted_chats {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string guid { get; set; }
        public string recordID { get; set; }
        public long? timestamp { get; set; }
    }
}
