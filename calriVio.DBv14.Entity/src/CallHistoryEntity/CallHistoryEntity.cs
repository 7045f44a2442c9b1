/*
 * Maps the call-history database to SqlSugar entities: call records, handles, a table of paired
 * numbers, the ZTIMER_* values, and the database's metadata, model cache and key tables. The row
 * classes share the Z_PK, Z_ENT and Z_OPT columns, and only Z_PK is non-nullable. Names are
 * matched to tables and columns exactly as written. Time values such as ZDATE, ZDURATION and the
 * ZTIMER_* values are double? rather than long?, so they keep fractional parts. Several
 * identifiers and addresses are byte[] and pass through undecoded.
 */
using System;
using SqlSugar;

namespace calriVio.DBv14.Entity.CallHistoryEntity
{
    /// <summary>
    /// Holds ZTIMER_ALL, ZTIMER_INCOMING, ZTIMER_LAST, ZTIMER_LIFETIME and ZTIMER_OUTGOING as
    /// double?, beside the shared Z_PK, Z_ENT and Z_OPT columns. The class derives no ZTIMER_*
    /// value from ZCALLRECORD durations, so writing call rows leaves these figures as they were
    /// unless the caller sets them too.
    /// </summary>
    public class ZCALLDBPROPERTIES
    {
           /// <summary>
           /// Starts Z_PK at 0 and every other column, all five timers included, at null.
           /// </summary>
           public ZCALLDBPROPERTIES(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public long Z_PK {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? Z_ENT {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? Z_OPT {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public double? ZTIMER_ALL {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public double? ZTIMER_INCOMING {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public double? ZTIMER_LAST {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public double? ZTIMER_LIFETIME {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public double? ZTIMER_OUTGOING {get;set;}

    }

    /// <summary>
    /// One row per call, keyed by the non-nullable Z_PK. ZDATE and ZDURATION are double?, so
    /// fractions are kept: a ZDURATION of 62.5 reads back as 62.5, not 62. Status columns such as
    /// ZANSWERED, ZORIGINATED and ZREAD are long? rather than bool, which keeps null apart from 0.
    /// ZADDRESS and the two participant UUID columns are byte[] and pass through undecoded, so
    /// showing them as text is left to callers.
    /// </summary>
    public class ZCALLRECORD
    {
           /// <summary>
           /// Starts Z_PK at 0 and all 24 other columns at null.
           /// </summary>
           public ZCALLRECORD(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long Z_PK {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Z_ENT {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Z_OPT {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZANSWERED {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZCALL_CATEGORY {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZCALLTYPE {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZDISCONNECTED_CAUSE {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZFACE_TIME_DATA {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZFILTERED_OUT_REASON {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZHANDLE_TYPE {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZNUMBER_AVAILABILITY {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZORIGINATED {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZREAD {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZVERIFICATIONSTATUS {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public double? ZDATE {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public double? ZDURATION {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ZISO_COUNTRY_CODE {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ZLOCATION {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ZNAME {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ZSERVICE_PROVIDER {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ZUNIQUE_ID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] ZLOCALPARTICIPANTUUID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] ZOUTGOINGLOCALPARTICIPANTUUID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] ZADDRESS {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZJUNKCONFIDENCE {get;set;}

    }

    /// <summary>
    /// Holds ZNORMALIZEDVALUE as a string and ZVALUE as byte[], with ZTYPE as long? beside the
    /// shared Z_PK, Z_ENT and Z_OPT columns. Nothing here derives one value from the other, so code
    /// that changes one must set the other itself.
    /// </summary>
    public class ZHANDLE
    {
           public ZHANDLE(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long Z_PK {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Z_ENT {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Z_OPT {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ZTYPE {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ZNORMALIZEDVALUE {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] ZVALUE {get;set;}

    }

    /// <summary>
    /// Has only two non-nullable long columns, Z_2REMOTEPARTICIPANTCALLS and
    /// Z_3REMOTEPARTICIPANTHANDLES, and no Z_PK, so a row is identified by that pair. The digits in
    /// the two names differ and must be kept as written for the columns to match.
    /// </summary>
    public class Z_2REMOTEPARTICIPANTHANDLES
    {
           /// <summary>
           /// Starts both columns at 0, so a new row holds the pair 0, 0 until both are set.
           /// </summary>
           public Z_2REMOTEPARTICIPANTHANDLES(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long Z_2REMOTEPARTICIPANTCALLS {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long Z_3REMOTEPARTICIPANTHANDLES {get;set;}

    }

    /// <summary>
    /// Holds the non-nullable Z_VERSION, a string Z_UUID, and Z_PLIST as byte[], which passes
    /// through undecoded.
    /// </summary>
    public class Z_METADATA
    {
           public Z_METADATA(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long Z_VERSION {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Z_UUID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] Z_PLIST {get;set;}

    }

    /// <summary>
    /// Holds a single byte[] column, Z_CONTENT, and no key, so a row can only be read or replaced
    /// as a whole blob.
    /// </summary>
    public class Z_MODELCACHE
    {
           public Z_MODELCACHE(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] Z_CONTENT {get;set;}

    }

    /// <summary>
    /// Each row has a non-nullable Z_ENT, though Z_ENT is nullable in the row classes. Z_NAME is a
    /// string, and Z_SUPER and Z_MAX are long?. Nothing in these classes ties a row's Z_ENT to the
    /// Z_ENT of ZCALLRECORD or ZHANDLE rows, and nothing here changes Z_MAX when those rows are
    /// written.
    /// </summary>
    public class Z_PRIMARYKEY
    {
           /// <summary>
           /// Starts Z_ENT at 0 and Z_NAME, Z_SUPER and Z_MAX at null.
           /// </summary>
           public Z_PRIMARYKEY(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long Z_ENT {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Z_NAME {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Z_SUPER {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Z_MAX {get;set;}

    }
}
