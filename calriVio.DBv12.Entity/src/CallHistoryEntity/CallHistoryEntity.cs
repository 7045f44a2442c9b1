/*
 * Property classes for the call history database's tables, bound by SqlSugar to the tables and
 * columns of the same names. Most tables share the Z_PK, Z_ENT and Z_OPT columns, and only Z_PK is
 * non-nullable. Dates, durations and timers are raw doubles and addresses and participant IDs are
 * raw byte arrays; none of them is converted here.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.CallHistoryEntity
{
    public class ZCALLDBPROPERTIES
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public double? ZTIMER_ALL { get; set; }

        public double? ZTIMER_INCOMING { get; set; }

        public double? ZTIMER_LAST { get; set; }

        public double? ZTIMER_LIFETIME { get; set; }

        public double? ZTIMER_OUTGOING { get; set; }
    }

    /// <summary>
    /// ZADDRESS and ZLOCAL_ADDRESS are byte arrays, not strings, so the caller has to decode the
    /// number or address. ZANSWERED, ZORIGINATED and ZREAD are long? values rather than bools, and
    /// ZDATE and ZDURATION are raw doubles.
    /// </summary>
    public class ZCALLRECORD
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZANSWERED { get; set; }

        public long? ZCALL_CATEGORY { get; set; }

        public long? ZCALLTYPE { get; set; }

        public long? ZDISCONNECTED_CAUSE { get; set; }

        public long? ZFACE_TIME_DATA { get; set; }

        public long? ZHANDLE_TYPE { get; set; }

        public long? ZNUMBER_AVAILABILITY { get; set; }

        public long? ZORIGINATED { get; set; }

        public long? ZREAD { get; set; }

        public double? ZDATE { get; set; }

        public double? ZDURATION { get; set; }

        public string ZISO_COUNTRY_CODE { get; set; }

        public string ZLOCATION { get; set; }

        public string ZNAME { get; set; }

        public string ZSERVICE_PROVIDER { get; set; }

        public string ZUNIQUE_ID { get; set; }

        public byte[] ZLOCALPARTICIPANTUUID { get; set; }

        public byte[] ZOUTGOINGLOCALPARTICIPANTUUID { get; set; }

        public byte[] ZADDRESS { get; set; }

        public byte[] ZLOCAL_ADDRESS { get; set; }
    }

    public class ZHANDLE
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZTYPE { get; set; }

        public string ZNORMALIZEDVALUE { get; set; }

        public byte[] ZVALUE { get; set; }
    }

    /// <summary>
    /// Holds only two non-nullable keys and has no Z_PK, so each row is defined entirely by the
    /// pair of values it links.
    /// </summary>
    public class Z_2REMOTEPARTICIPANTHANDLES
    {
        public long Z_2REMOTEPARTICIPANTCALLS { get; set; }

        public long Z_3REMOTEPARTICIPANTHANDLES { get; set; }
    }

    public class Z_METADATA
    {
        public long Z_VERSION { get; set; }

        public string Z_UUID { get; set; }

        public byte[] Z_PLIST { get; set; }
    }

    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }

    /// <summary>
    /// Z_ENT is this table's only non-nullable number, whereas the other tables carry Z_ENT as
    /// long?. Z_MAX and Z_SUPER are read as stored.
    /// </summary>
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }

        public string Z_NAME { get; set; }

        public long? Z_SUPER { get; set; }

        public long? Z_MAX { get; set; }
    }
}
