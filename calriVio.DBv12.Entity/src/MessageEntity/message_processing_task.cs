/*
 * Maps message_processing_task rows. task_flags is non-nullable, so a new object inserts 0 unless
 * it is set.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class message_processing_task {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string guid { get; set; }
        public long task_flags { get; set; }
    }
}
