/*
 * Holds one handle row keyed by the plain-long Z_PK, with ZVALUE as raw bytes beside
 * ZNORMALIZEDVALUE as text, plus nullable Z_ENT, Z_OPT and ZTYPE numbers.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
{
    public class ZHANDLEModel
    {
        public long Z_PK
        {
            get;
            set;
        }
        public long? Z_ENT
        {
            get;
            set;
        }
        public long? Z_OPT
        {
            get;
            set;
        }
        public long? ZTYPE
        {
            get;
            set;
        }
        public string ZNORMALIZEDVALUE
        {
            get;
            set;
        }
        public byte[] ZVALUE
        {
            get;
            set;
        }
    }
}
