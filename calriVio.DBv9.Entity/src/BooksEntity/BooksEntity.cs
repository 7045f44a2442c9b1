/*
 * Auto-property classes mirroring three tables of the books database, filled by the mapper by
 * property name. Z_PK is the only non-nullable member of each, so a fresh instance holds 0 there
 * and null everywhere else.
 */
namespace calriVio.DBv9.Entity.BooksEntity
{
    public class ZBKCOLLECTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZDELETEDFLAG { get; set; }
        public long? ZSORTKEY { get; set; }
        public double? ZLASTMODIFICATION { get; set; }
        public string ZCOLLECTIONID { get; set; }
        public string ZTITLE { get; set; }
    }

    public class ZBKCOLLECTIONMEMBER
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZSORTKEY { get; set; }
        /// <summary>
        /// ZCOLLECTION is a long? whose name matches ZBKCOLLECTION; nothing in these classes links
        /// it to that class's Z_PK.
        /// </summary>
        public long? ZCOLLECTION { get; set; }
        public string ZASSETID { get; set; }
    }

    public class ZBKJALISCOSTATUS
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZTIMEINTERVALSINCEREFERENCEDATE { get; set; }
        public string ZSTATUS { get; set; }
        public string ZSTOREID { get; set; }
    }
}
