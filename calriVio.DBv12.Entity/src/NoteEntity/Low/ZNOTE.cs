/*
 * Maps ZNOTE rows of the older notes format: title, summary, author, GUID and server id as
 * strings, with flags and ids as nullable longs. The note text itself is not a column here; ZBODY
 * and ZSTORE are plain numbers with no navigation declared.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class ZNOTE {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCONTAINSCJK { get; set; }
        public long? ZCONTENTTYPE { get; set; }
        public long? ZDELETEDFLAG { get; set; }
        public long? ZEXTERNALFLAGS { get; set; }
        public long? ZEXTERNALSEQUENCENUMBER { get; set; }
        public long? ZEXTERNALSERVERINTID { get; set; }
        public long? ZINTEGERID { get; set; }
        public long? ZISBOOKKEEPINGENTRY { get; set; }
        public long? ZBODY { get; set; }
        public long? ZSTORE { get; set; }
        /// <summary>
        /// Both dates stay as raw double? values, and nothing here converts them to DateTime.
        /// </summary>
        public double? ZCREATIONDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZGUID { get; set; }
        public string ZSERVERID { get; set; }
        public string ZSUMMARY { get; set; }
        public string ZTITLE { get; set; }
    }
}
