/*
 * Holds one call row keyed by the plain-long ROWID, with address, name and the two code columns as
 * text, the other numbers as long?, and face_time_data as raw bytes. No property has an
 * initializer, so a new instance is null everywhere but ROWID.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
{
    public class callModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public string address
        {
            get;
            set;
        }
        /// <summary>
        /// date and duration are whole numbers here, while ZCALLRECORDModel keeps ZDATE and
        /// ZDURATION as double?, so moving a value from that side to this one needs an explicit
        /// cast that drops any fraction.
        /// </summary>
        public long? date
        {
            get;
            set;
        }
        public long? duration
        {
            get;
            set;
        }
        public long? flags
        {
            get;
            set;
        }
        public long? id
        {
            get;
            set;
        }
        public string name
        {
            get;
            set;
        }
        public string country_code
        {
            get;
            set;
        }
        public string network_code
        {
            get;
            set;
        }
        public long? read
        {
            get;
            set;
        }
        public long? assisted
        {
            get;
            set;
        }
        public byte[] face_time_data
        {
            get;
            set;
        }
        public string originalAddress
        {
            get;
            set;
        }
        public long? answered
        {
            get;
            set;
        }
    }
}
