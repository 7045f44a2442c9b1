/*
 * Holds a plain-long Z_VERSION, a text Z_UUID and raw Z_PLIST bytes; the last two are null until
 * set.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
{
    public class Z_METADATAModel
    {
        public long Z_VERSION
        {
            get;
            set;
        }
        public string Z_UUID
        {
            get;
            set;
        }
        public byte[] Z_PLIST
        {
            get;
            set;
        }
    }
}
