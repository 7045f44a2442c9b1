/*
 * Holds one row keyed by the plain-long Z_ENT, with a text Z_NAME and nullable Z_SUPER and Z_MAX
 * numbers.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
{
    public class Z_PRIMARYKEYModel
    {
        public long Z_ENT
        {
            get;
            set;
        }
        public string Z_NAME
        {
            get;
            set;
        }
        public long? Z_SUPER
        {
            get;
            set;
        }
        public long? Z_MAX
        {
            get;
            set;
        }
    }
}
