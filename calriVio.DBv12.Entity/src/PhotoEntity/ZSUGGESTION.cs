/*
 * Record for one suggestion row, read by SqlSugar with each property bound to the column of the
 * same name. Z_PK is required. Counts, states and the six date columns are nullable, and the dates
 * stay raw doubles.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZSUGGESTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// The three cached counts are taken as stored and are not recomputed here.
        /// </summary>
        public long? ZCACHEDCOUNT { get; set; }
        public long? ZCACHEDPHOTOSCOUNT { get; set; }
        public long? ZCACHEDVIDEOSCOUNT { get; set; }
        public long? ZCLOUDDELETESTATE { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZNOTIFICATIONSTATE { get; set; }
        public long? ZSTATE { get; set; }
        public long? ZSUBTYPE { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZVERSION { get; set; }
        public double? ZACTIVATIONDATE { get; set; }
        public double? ZCREATIONDATE { get; set; }
        public double? ZENDDATE { get; set; }
        public double? ZEXPUNGEDATE { get; set; }
        public double? ZRELEVANTUNTILDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public string ZSUBTITLE { get; set; }
        public string ZTITLE { get; set; }
        public string ZUUID { get; set; }
        /// <summary>
        /// ZACTIONDATA and ZFEATURESDATA are opaque byte arrays that nothing here parses.
        /// </summary>
        public byte[] ZACTIONDATA { get; set; }
        public byte[] ZFEATURESDATA { get; set; }
    }
}
