/*
 * Row type for ZCLOUDMASTER, mapped by SqlSugar through matching names. All columns except Z_PK
 * are nullable or strings, so a new instance starts with 0 in Z_PK and null elsewhere.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZCLOUDMASTER
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZFULLSIZEJPEGSOURCE { get; set; }
        public long? ZIMPORTEDBY { get; set; }
        public long? ZORIGINALORIENTATION { get; set; }
        public long? ZPLACEHOLDERSTATE { get; set; }
        public long? ZVIDEOFRAMERATE { get; set; }
        /// <summary>
        /// ZMEDIAMETADATA is a number here, while ZCLOUDMASTERMEDIAMETADATA rows carry a
        /// ZCLOUDMASTER number of their own; this type follows neither link.
        /// </summary>
        public long? ZMEDIAMETADATA { get; set; }
        public long? ZMOMENTSHARE { get; set; }
        public double? ZCREATIONDATE { get; set; }
        public double? ZIMPORTDATE { get; set; }
        public string ZCLOUDMASTERGUID { get; set; }
        public string ZCODECNAME { get; set; }
        public string ZIMPORTSESSIONID { get; set; }
        public string ZMEDIAMETADATATYPE { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZORIGINATINGASSETIDENTIFIER { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
