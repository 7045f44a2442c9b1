/*
 * Holds one Z_METADATA row: a required Z_VERSION number, a Z_UUID string, and Z_PLIST as an
 * undecoded byte array returned by reference.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_METADATAModel
    {
        //
        // Summary:
        //     Z_VERSION
        public long Z_VERSION { get; set; }
        //
        // Summary:
        //     Z_UUID
        public string Z_UUID { get; set; }
        //
        // Summary:
        //     Z_PLIST
        public byte[] Z_PLIST { get; set; }
    }
}
