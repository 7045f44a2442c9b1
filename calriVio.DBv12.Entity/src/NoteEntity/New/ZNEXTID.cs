/*
 * Maps ZNEXTID rows, which beyond the shared Z_PK, Z_ENT and Z_OPT columns carry only the nullable
 * ZCOUNTER.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class ZNEXTID {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCOUNTER { get; set; }
    }
}
