/*
 * Mirrors a moment-list row column for column. Property names match the columns, so SqlSugar can
 * bind them without attributes, and only Z_PK is non-nullable.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZMOMENTLIST
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZGENERATIONTYPE { get; set; }
        public long? ZGRANULARITYLEVEL { get; set; }
        public long? ZREVERSELOCATIONDATACONTAINSLOCATION { get; set; }
        public long? ZREVERSELOCATIONDATAISVALID { get; set; }
        public long? ZSORTINDEX { get; set; }
        public long? ZTRASHEDSTATE { get; set; }
        /// <summary>
        /// The three date columns are raw doubles with no conversion in this class, and
        /// ZREVERSELOCATIONDATA below stays an undecoded byte array.
        /// </summary>
        public double? ZENDDATE { get; set; }
        public double? ZREPRESENTATIVEDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public string ZTITLE { get; set; }
        public string ZTITLE2 { get; set; }
        public string ZTITLE3 { get; set; }
        public string ZUUID { get; set; }
        public byte[] ZREVERSELOCATIONDATA { get; set; }
    }
}
