/*
 * Row type for ZCLOUDRESOURCE, mapped by SqlSugar through matching names. Apart from Z_PK, every
 * member is nullable or a string, so missing values load as null.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZCLOUDRESOURCE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZFILESIZE { get; set; }
        public long? ZHEIGHT { get; set; }
        /// <summary>
        /// The availability flags are nullable longs rather than bools, so null has to be handled
        /// apart from 0.
        /// </summary>
        public long? ZISAVAILABLE { get; set; }
        public long? ZISLOCALLYAVAILABLE { get; set; }
        public long? ZPREFETCHCOUNT { get; set; }
        public long? ZSOURCETYPE { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZWIDTH { get; set; }
        /// <summary>
        /// ZASSET, Z30_ASSET and ZCLOUDMASTER are plain numbers; this type loads no related row.
        /// </summary>
        public long? ZASSET { get; set; }
        public long? Z30_ASSET { get; set; }
        public long? ZCLOUDMASTER { get; set; }
        public double? ZDATECREATED { get; set; }
        public double? ZLASTONDEMANDDOWNLOADDATE { get; set; }
        public double? ZLASTPREFETCHDATE { get; set; }
        public double? ZPRUNEDAT { get; set; }
        public string ZASSETUUID { get; set; }
        public string ZFILEPATH { get; set; }
        public string ZFINGERPRINT { get; set; }
        public string ZITEMIDENTIFIER { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
