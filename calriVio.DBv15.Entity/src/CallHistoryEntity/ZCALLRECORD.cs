/*
 * Call record keyed by Z_PK. Status columns such as ZANSWERED and ZORIGINATED are int? rather than
 * bool. ZDATE is a double? with no DateTime conversion here, and the participant UUIDs and
 * ZADDRESS stay raw byte[].
 */
namespace calriVio.DBv15.Entity.CallHistoryEntity {
    public class ZCALLRECORD {
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZANSWERED {get;set;}
        public int? ZCALLTYPE {get;set;}
        public int? ZDISCONNECTED_CAUSE {get;set;}
        public int? ZFACE_TIME_DATA {get;set;}
        public int? ZFILTERED_OUT_REASON {get;set;}
        public int? ZHANDLE_TYPE {get;set;}
        public int? ZJUNKCONFIDENCE {get;set;}
        public int? ZNUMBER_AVAILABILITY {get;set;}
        public int? ZORIGINATED {get;set;}
        public int? ZREAD {get;set;}
        public int? ZVERIFICATIONSTATUS {get;set;}
        public double? ZDATE {get;set;}
        /// <summary>
        /// float? keeps about seven significant digits, so a value of 86400.123 is stored as
        /// 86400.125.
        /// </summary>
        public float? ZDURATION {get;set;}
        public string ZISO_COUNTRY_CODE {get;set;}
        public string ZLOCATION {get;set;}
        public string ZNAME {get;set;}
        public string ZSERVICE_PROVIDER {get;set;}
        public string ZUNIQUE_ID {get;set;}
        public byte[] ZLOCALPARTICIPANTUUID {get;set;}
        public byte[] ZOUTGOINGLOCALPARTICIPANTUUID {get;set;}
        public byte[] ZPARTICIPANTGROUPUUID {get;set;}
        public byte[] ZADDRESS {get;set;}
    }
}
