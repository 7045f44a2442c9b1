/*
 * Holds one scene-print row: the required Z_PK, a nullable ZADDITIONALASSETATTRIBUTES key and
 * ZDATA as an undecoded byte array.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZDATA is returned by reference, so edits to the array change this instance.
    /// </summary>
    public class ZSCENEPRINTModel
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
        //     ZADDITIONALASSETATTRIBUTES
        public long? ZADDITIONALASSETATTRIBUTES { get; set; }
        //
        // Summary:
        //     ZDATA
        public byte[] ZDATA { get; set; }
    }
}
