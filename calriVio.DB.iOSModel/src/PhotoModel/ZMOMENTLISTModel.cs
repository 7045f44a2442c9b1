/*
 * Holds one moment-list row as plain properties, with Z_PK required and the granularity, sort
 * index, trashed state and three dates nullable.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZSORTINDEX is only stored; no comparison or ordering is defined here, so sorting lists by
    /// it, and deciding where null indexes go, is up to the caller.
    /// </summary>
    public class ZMOMENTLISTModel
    {
        //
        // Summary:
        //     Z_PK
        public long Z_PK { get; set; }
        //
        // Summary:
        //     Z_ENT
        public long? Z_ENT { get; set; }
        //
        // Summary:
        //     Z_OPT
        public long? Z_OPT { get; set; }
        //
        // Summary:
        //     ZGRANULARITYLEVEL
        public long? ZGRANULARITYLEVEL { get; set; }
        //
        // Summary:
        //     ZSORTINDEX
        public long? ZSORTINDEX { get; set; }
        //
        // Summary:
        //     ZTRASHEDSTATE
        public long? ZTRASHEDSTATE { get; set; }
        //
        // Summary:
        //     ZENDDATE
        public double? ZENDDATE { get; set; }
        //
        // Summary:
        //     ZREPRESENTATIVEDATE
        public double? ZREPRESENTATIVEDATE { get; set; }
        //
        // Summary:
        //     ZSTARTDATE
        public double? ZSTARTDATE { get; set; }
        //
        // Summary:
        //     ZUUID
        public string ZUUID { get; set; }
    }
}
