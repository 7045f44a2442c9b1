/*
 * This has the same shape as the New ZNEXTID. The two classes differ only by namespace, so the
 * namespace a caller uses decides which database's ZNEXTID table it reads.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class ZNEXTID {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCOUNTER { get; set; }
    }
}
