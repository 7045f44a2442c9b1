/*
 * Holds one stored-resource row: sizes, availability and trash states, and links to an asset,
 * bookmark and volume as nullable longs. It also holds cloud dates as nullable doubles, a
 * fingerprint string and a key blob. All are plain properties, so any value can be null and
 * nothing is validated.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZINTERNALRESOURCEModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZCLOUDDELETESTATE { get; set; }

        public long? ZCLOUDLOCALSTATE { get; set; }

        public long? ZCLOUDPREFETCHCOUNT { get; set; }

        public long? ZCLOUDSOURCETYPE { get; set; }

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
        /// Width and height are stored apart from ZORIENTATION, and no rotation or swap is applied
        /// to them here.
        /// </summary>
        public long? ZUNORIENTEDHEIGHT { get; set; }

        public long? ZUNORIENTEDWIDTH { get; set; }

        public long? ZVERSION { get; set; }

        public long? ZASSET { get; set; }

        /// <summary>
        /// Here ZCODEC is a number, while ZEXTENDEDATTRIBUTESModel.ZCODEC is a string, so the two
        /// properties cannot be compared directly.
        /// </summary>
        public long? ZCODEC { get; set; }

        /// <summary>
        /// ZFILESYSTEMBOOKMARK and ZFILESYSTEMVOLUME hold numbers that share names with the
        /// bookmark and volume row types, but no link is checked here.
        /// </summary>
        public long? ZFILESYSTEMBOOKMARK { get; set; }

        public long? ZFILESYSTEMVOLUME { get; set; }

        public long? ZTRANSIENTCLOUDMASTER { get; set; }

        public long? ZUNIFORMTYPEIDENTIFIER { get; set; }

        public Double? ZCLOUDLASTONDEMANDDOWNLOADDATE { get; set; }

        public Double? ZCLOUDLASTPREFETCHDATE { get; set; }

        public Double? ZCLOUDMASTERDATECREATED { get; set; }

        public Double? ZCLOUDPRUNEDAT { get; set; }

        public Double? ZTRASHEDDATE { get; set; }

        public string ZCLOUDDELETEASSETUUIDWITHRESOURCETYPE { get; set; }

        public string ZFINGERPRINT { get; set; }

        public byte[] ZDATASTOREKEYDATA { get; set; }
    }
}
