/*
 * Maps ZNOTECHANGE rows: a change type and ZSTORE as nullable numbers, plus three id lists stored
 * as byte arrays that this class leaves unparsed.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class ZNOTECHANGE {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCHANGETYPE { get; set; }
        public long? ZSTORE { get; set; }
        public byte[] ZNOTEINTEGERIDS { get; set; }
        public byte[] ZNOTESERVERIDS { get; set; }
        public byte[] ZNOTESERVERINTIDS { get; set; }
    }
}
