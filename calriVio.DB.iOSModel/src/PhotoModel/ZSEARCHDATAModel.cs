/*
 * Holds one search-data row with a required Z_PK, nullable ZVALID and ZASSET numbers and ZDATA as
 * raw bytes.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZVALID is a nullable long rather than a bool, so callers decide how to treat null and values
    /// other than 0 and 1.
    /// </summary>
    public class ZSEARCHDATAModel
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
        //     ZVALID
        public long? ZVALID { get; set; }
        //
        // Summary:
        //     ZASSET
        public long? ZASSET { get; set; }
        //
        // Summary:
        //     ZDATA
        public byte[] ZDATA { get; set; }
    }
}
