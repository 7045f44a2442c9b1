/*
 * Holds one memory row as a plain SqlSugar record with no behaviour. The ORM fills each property
 * from the column with the same name, so renaming the class or a property breaks the mapping
 * unless an attribute or mapping rule is added. Only Z_PK is a non-nullable long. Every other
 * number is nullable, so SQL NULL reads back as null rather than zero.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZMEMORY
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCATEGORY { get; set; }
        public long? ZCLOUDDELETESTATE { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZFAVORITE { get; set; }
        public long? ZNOTIFICATIONSTATE { get; set; }
        public long? ZPENDING { get; set; }
        public long? ZPENDINGPLAYCOUNT { get; set; }
        public long? ZPENDINGSHARECOUNT { get; set; }
        public long? ZPENDINGVIEWCOUNT { get; set; }
        public long? ZPHOTOSGRAPHVERSION { get; set; }
        public long? ZPLAYCOUNT { get; set; }
        public long? ZREJECTED { get; set; }
        public long? ZSHARECOUNT { get; set; }
        public long? ZSUBCATEGORY { get; set; }
        public long? ZUSERCREATED { get; set; }
        public long? ZVIEWCOUNT { get; set; }
        public long? ZKEYASSET { get; set; }
        public long? Z30_KEYASSET { get; set; }
        /// <summary>
        /// The dates and ZSCORE are kept as raw double values. Nothing in this class converts them,
        /// so callers must do any date conversion themselves.
        /// </summary>
        public double? ZCREATIONDATE { get; set; }
        public double? ZLASTMOVIEPLAYEDDATE { get; set; }
        public double? ZLASTVIEWEDDATE { get; set; }
        public double? ZSCORE { get; set; }
        public string ZSUBTITLE { get; set; }
        public string ZTITLE { get; set; }
        public string ZUUID { get; set; }
        public byte[] ZMOVIEASSETSTATE { get; set; }
        public byte[] ZASSETLISTPREDICATE { get; set; }
        public byte[] ZBLACKLISTEDFEATURE { get; set; }
        public byte[] ZMOVIEDATA { get; set; }
        public byte[] ZPHOTOSGRAPHDATA { get; set; }
    }
}
