/*
 * Maps one stored resource row. Availability, size, type and trash state are nullable integers,
 * and there are nullable links to an asset, a bookmark and a volume. It also holds raw double
 * dates, a fingerprint string and raw data store key bytes.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZINTERNALRESOURCE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCLOUDDELETESTATE { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZCLOUDPREFETCHCOUNT { get; set; }
        public long? ZCLOUDSOURCETYPE { get; set; }
        /// <summary>
        /// Data length is a nullable integer, so an unknown size reads as null rather than zero.
        /// </summary>
        public long? ZDATALENGTH { get; set; }
        public long? ZDATASTORECLASSID { get; set; }
        public long? ZDATASTORESUBTYPE { get; set; }
        public long? ZFILEID { get; set; }
        public long? ZLOCALAVAILABILITY { get; set; }
        public long? ZLOCALAVAILABILITYTARGET { get; set; }
        public long? ZORIENTATION { get; set; }
        public long? ZPTPTRASHEDSTATE { get; set; }
        public long? ZQUALITYSORTVALUE { get; set; }
        public long? ZRECIPEID { get; set; }
        public long? ZREMOTEAVAILABILITY { get; set; }
        public long? ZREMOTEAVAILABILITYTARGET { get; set; }
        public long? ZRESOURCETYPE { get; set; }
        public long? ZSIDECARINDEX { get; set; }
        public long? ZTRASHEDSTATE { get; set; }
        /// <summary>
        /// Unoriented width and height sit beside a separate orientation column, and nothing here
        /// applies one to the other.
        /// </summary>
        public long? ZUNORIENTEDHEIGHT { get; set; }
        public long? ZUNORIENTEDWIDTH { get; set; }
        public long? ZVERSION { get; set; }
        public long? ZASSET { get; set; }
        public long? Z34_ASSET { get; set; }
        /// <summary>
        /// Codec and type identifier are integers here. The extended attributes and asset records
        /// hold same-named columns as strings, so these cannot be compared with them directly.
        /// </summary>
        public long? ZCODEC { get; set; }
        public long? ZFILESYSTEMBOOKMARK { get; set; }
        public long? ZFILESYSTEMVOLUME { get; set; }
        public long? ZTRANSIENTCLOUDMASTER { get; set; }
        public long? ZUNIFORMTYPEIDENTIFIER { get; set; }
        public double? ZCLOUDLASTONDEMANDDOWNLOADDATE { get; set; }
        public double? ZCLOUDLASTPREFETCHDATE { get; set; }
        public double? ZCLOUDMASTERDATECREATED { get; set; }
        public double? ZCLOUDPRUNEDAT { get; set; }
        public double? ZTRASHEDDATE { get; set; }
        public string ZCLOUDDELETEASSETUUIDWITHRESOURCETYPE { get; set; }
        public string ZFINGERPRINT { get; set; }
        /// <summary>
        /// The key bytes are kept raw and may be null.
        /// </summary>
        public byte[] ZDATASTOREKEYDATA { get; set; }
    }
}
