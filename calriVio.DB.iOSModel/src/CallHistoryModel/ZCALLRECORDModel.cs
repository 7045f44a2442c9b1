/*
 * Holds one call record row keyed by the plain-long Z_PK. Columns such as ZANSWERED, ZCALLTYPE and
 * ZREAD are long?, ZDATE and ZDURATION are double?, and ZADDRESS and the two participant UUID
 * columns are raw bytes rather than text. No property has an initializer, so a new instance is
 * null everywhere but Z_PK, which is 0.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
{
    public class ZCALLRECORDModel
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
        public long? ZANSWERED
        {
            get;
            set;
        }
        public long? ZCALL_CATEGORY
        {
            get;
            set;
        }
        public long? ZCALLTYPE
        {
            get;
            set;
        }
        public long? ZDISCONNECTED_CAUSE
        {
            get;
            set;
        }
        /// <summary>
        /// A long? here, while callModel keeps face_time_data as bytes, so the two cannot be
        /// assigned to each other directly.
        /// </summary>
        public long? ZFACE_TIME_DATA
        {
            get;
            set;
        }
        public long? ZFILTERED_OUT_REASON
        {
            get;
            set;
        }
        public long? ZHANDLE_TYPE
        {
            get;
            set;
        }
        public long? ZNUMBER_AVAILABILITY
        {
            get;
            set;
        }
        public long? ZORIGINATED
        {
            get;
            set;
        }
        public long? ZREAD
        {
            get;
            set;
        }
        public long? ZVERIFICATIONSTATUS
        {
            get;
            set;
        }
        public double? ZDATE
        {
            get;
            set;
        }
        public double? ZDURATION
        {
            get;
            set;
        }
        public string ZISO_COUNTRY_CODE
        {
            get;
            set;
        }
        public string ZLOCATION
        {
            get;
            set;
        }
        public string ZNAME
        {
            get;
            set;
        }
        public string ZSERVICE_PROVIDER
        {
            get;
            set;
        }
        public string ZUNIQUE_ID
        {
            get;
            set;
        }
        public byte[] ZLOCALPARTICIPANTUUID
        {
            get;
            set;
        }
        public byte[] ZOUTGOINGLOCALPARTICIPANTUUID
        {
            get;
            set;
        }
        /// <summary>
        /// Holds bytes, unlike callModel.address, which is text, so turning one into the other
        /// needs an explicit encoding step.
        /// </summary>
        public byte[] ZADDRESS
        {
            get;
            set;
        }
        public long? ZJUNKCONFIDENCE
        {
            get;
            set;
        }
    }
}
