/*
 * Holds one row whose only column, Z_CONTENT, is kept as raw bytes.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_MODELCACHEModel
    {
        //
        // Summary:
        //     Z_CONTENT
        public byte[] Z_CONTENT { get; set; }
    }
}
