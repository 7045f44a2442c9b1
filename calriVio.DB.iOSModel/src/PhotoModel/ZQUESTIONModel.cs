/*
 * Maps one question row to plain properties: required Z_PK, nullable type and state codes, a
 * nullable creation date and score, two identifier strings and ZADDITIONALINFO kept as raw bytes.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZENTITYIDENTIFIER is text, not a numeric key, so matching it to another row needs a string
    /// lookup; ZENTITYTYPE is stored beside it, but nothing here uses one to interpret the other.
    /// </summary>
    public class ZQUESTIONModel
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
        //     ZDISPLAYTYPE
        public long? ZDISPLAYTYPE { get; set; }
        //
        // Summary:
        //     ZENTITYTYPE
        public long? ZENTITYTYPE { get; set; }
        //
        // Summary:
        //     ZSTATE
        public long? ZSTATE { get; set; }
        //
        // Summary:
        //     ZTYPE
        public long? ZTYPE { get; set; }
        //
        // Summary:
        //     ZCREATIONDATE
        public double? ZCREATIONDATE { get; set; }
        //
        // Summary:
        //     ZSCORE
        public double? ZSCORE { get; set; }
        //
        // Summary:
        //     ZENTITYIDENTIFIER
        public string ZENTITYIDENTIFIER { get; set; }
        //
        // Summary:
        //     ZUUID
        public string ZUUID { get; set; }
        //
        // Summary:
        //     ZADDITIONALINFO
        public byte[] ZADDITIONALINFO { get; set; }
    }
}
