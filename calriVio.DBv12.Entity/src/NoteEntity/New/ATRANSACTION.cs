/*
 * Reads one transaction row through SqlSugar, in which only Z_PK is required.
 */
namespace calriVio.DBv12.Entity.NoteEntity.New
{
    public class ATRANSACTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Each string field below has a paired nullable number with a TS suffix. They are separate
        /// columns, and nothing here keeps them in step.
        /// </summary>
        public long? ZAUTHORTS { get; set; }
        public long? ZBUNDLEIDTS { get; set; }
        public long? ZCONTEXTNAMETS { get; set; }
        public long? ZPROCESSIDTS { get; set; }
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        public byte[] ZQUERYGEN { get; set; }
    }
}
