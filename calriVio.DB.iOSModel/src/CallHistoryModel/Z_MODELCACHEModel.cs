/*
 * Holds one raw byte array, Z_CONTENT, which is null until set.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
{
    public class Z_MODELCACHEModel
    {
        public byte[] Z_CONTENT
        {
            get;
            set;
        }
    }
}
