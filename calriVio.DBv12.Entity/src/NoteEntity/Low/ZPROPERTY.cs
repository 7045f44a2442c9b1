/*
 * Maps ZPROPERTY rows as key-value pairs: a string ZPROPERTYKEY and a raw-byte ZPROPERTYVALUE,
 * with a database-assigned Z_PK.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class ZPROPERTY {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZPROPERTYKEY { get; set; }
        public byte[] ZPROPERTYVALUE { get; set; }
    }
}
