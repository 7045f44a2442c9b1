/*
 * One note row of the older layout with its text fields held directly. ZBODY and ZSTORE are plain
 * nullable longs with no navigation properties, so anything they refer to must be queried
 * separately.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class ZNOTE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Flag-like columns are long?, not bool, so tests compare them against numbers and must
        /// allow for null.
        /// </summary>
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
        public double? ZCREATIONDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZGUID { get; set; }
        public string ZSERVERID { get; set; }
        public string ZSUMMARY { get; set; }
        public string ZTITLE { get; set; }
    }
}
