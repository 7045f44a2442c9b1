/*
 * Mirrors one highlight row for SqlSugar, with each property bound to the column of the same name.
 * Z_PK is required and all other values are nullable.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZPHOTOSHIGHLIGHT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZASSETSCOUNT { get; set; }
        public long? ZCATEGORY { get; set; }
        public long? ZENRICHMENTSTATE { get; set; }
        public long? ZEXTENDEDCOUNT { get; set; }
        public long? ZISCURATED { get; set; }
        public long? ZMOOD { get; set; }
        public long? ZOVERVIEWCOUNT { get; set; }
        public long? ZSUMMARYCOUNT { get; set; }
        /// <summary>
        /// ZTIMEZONEOFFSET is a plain nullable integer with no unit conversion applied here. The
        /// start and end dates below are likewise raw doubles.
        /// </summary>
        public long? ZTIMEZONEOFFSET { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZCOLLECTION { get; set; }
        public long? ZKEYASSET { get; set; }
        public long? Z30_KEYASSET { get; set; }
        public double? ZENDDATE { get; set; }
        public double? ZPROMOTIONSCORE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public string ZSUBTITLE { get; set; }
        public string ZTITLE { get; set; }
        public string ZUUID { get; set; }
    }
}
