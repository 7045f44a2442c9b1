/*
 * One cloud-master row that combines nullable integer states with two double dates and several
 * identifier and name strings. Z_PK is the only member that cannot be null.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZCLOUDMASTER
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCLOUDLOCALSTATE { get; set; }
        public int? ZCLOUDSERVERSTATE { get; set; }
        public int? ZFULLSIZEJPEGSOURCE { get; set; }
        public int? ZORIGINALORIENTATION { get; set; }
        public int? ZMEDIAMETADATA { get; set; }
        /// <summary>
        /// Both dates are double? rather than int?, so fractional values survive. The voicemail
        /// record stores its dates as int? instead.
        /// </summary>
        public double? ZCREATIONDATE { get; set; }
        public double? ZIMPORTDATE { get; set; }
        public string ZASSETUUID { get; set; }
        public string ZCLOUDMASTERGUID { get; set; }
        public string ZIMPORTSESSIONID { get; set; }
        public string ZMEDIAMETADATATYPE { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
