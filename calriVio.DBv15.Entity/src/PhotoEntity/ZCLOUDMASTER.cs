/*
 * Holds one ZCLOUDMASTER row as settable properties: integer states and numbers, two double? dates
 * kept as raw numbers, and a run of string identifiers and names. Only Z_PK is non-nullable, so a
 * new instance reads 0 there and null everywhere else.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZCLOUDMASTER
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCLOUDLOCALSTATE { get; set; }
        public int? ZFULLSIZEJPEGSOURCE { get; set; }
        public int? ZIMPORTEDBY { get; set; }
        public int? ZORIGINALORIENTATION { get; set; }
        public int? ZPLACEHOLDERSTATE { get; set; }
        public int? ZVIDEOFRAMERATE { get; set; }
        /// <summary>
        /// ZMEDIAMETADATA is an int? kept apart from the string ZMEDIAMETADATATYPE, and nothing
        /// here keeps the two consistent. ZCLOUDMASTERMEDIAMETADATA carries a ZCLOUDMASTER number,
        /// but neither object holds a reference to the other.
        /// </summary>
        public int? ZMEDIAMETADATA { get; set; }
        public int? ZMOMENTSHARE { get; set; }
        public double? ZCREATIONDATE { get; set; }
        public double? ZIMPORTDATE { get; set; }
        public string ZCLOUDMASTERGUID { get; set; }
        public string ZCODECNAME { get; set; }
        public string ZIMPORTSESSIONID { get; set; }
        public string ZIMPORTEDBYBUNDLEIDENTIFIER { get; set; }
        public string ZIMPORTEDBYDISPLAYNAME { get; set; }
        public string ZMEDIAMETADATATYPE { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZORIGINATINGASSETIDENTIFIER { get; set; }
        public string ZSOURCEMASTERFORDUPLICATIONIDENTIFIER { get; set; }
        public string ZSOURCEMASTERFORDUPLICATIONSCOPEIDENTIFIER { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
