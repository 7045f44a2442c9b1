/*
 * Maps the Reminders Core Data store onto SqlSugar property classes, one per table, using int and
 * float where the Voice Memos classes use long and double; the transaction timestamp is a double
 * in both. ACHANGE, ATRANSACTION and ATRANSACTIONSTRING form Core Data's persistent history and
 * link the same way as in Voice Memos.
 * Nearly all reminder data lives in ZREMCDOBJECT, one wide table shared by many entities, where
 * Z_ENT tells which entity a row belongs to. ZREMCKCLOUDSTATE points back into ZREMCDOBJECT by
 * Z_PK, and the remaining ZREMCD tables hold sync and migration bookkeeping.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.ReminderEntity
{
    /// <summary>
    /// This is a separate type from the Voice Memos ACHANGE because it sits in its own namespace.
    /// It uses int keys and adds a fifth tombstone blob, ZTOMBSTONE4.
    /// </summary>
    public class ACHANGE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCHANGETYPE { get; set; }
        /// <summary>
        /// ZENTITY is a Z_ENT number and ZENTITYPK is a Z_PK. When ZENTITY names one of the
        /// entities stored in ZREMCDOBJECT, ZENTITYPK is a row key in that table.
        /// </summary>
        public int? ZENTITY { get; set; }
        public int? ZENTITYPK { get; set; }
        /// <summary>
        /// Holds the Z_PK of the ATRANSACTION row whose save produced this change.
        /// </summary>
        public int? ZTRANSACTIONID { get; set; }
        public byte[] ZCOLUMNS { get; set; }
        public byte[] ZTOMBSTONE0 { get; set; }
        public byte[] ZTOMBSTONE1 { get; set; }
        public byte[] ZTOMBSTONE2 { get; set; }
        public byte[] ZTOMBSTONE3 { get; set; }
        public byte[] ZTOMBSTONE4 { get; set; }
    }


    public class ATRANSACTION
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// Each ...TS value is an ATRANSACTIONSTRING.Z_PK, and that row's ZNAME holds the text.
        /// </summary>
        public int? ZAUTHORTS { get; set; }
        public int? ZBUNDLEIDTS { get; set; }
        public int? ZCONTEXTNAMETS { get; set; }
        public int? ZPROCESSIDTS { get; set; }
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        /// <summary>
        /// This blob is passed through undecoded.
        /// </summary>
        public byte[] ZQUERYGEN { get; set; }
    }


    public class ATRANSACTIONSTRING
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public string ZNAME { get; set; }
    }


    public class ZREMCDCHANGETRACKINGSTATE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public double? ZLASTCONSUMEDDATE { get; set; }
        /// <summary>
        /// The account identifier is text here but a blob in ZREMCDMIGRATIONSTATE, so matching the
        /// two tables needs a conversion first.
        /// </summary>
        public string ZACCOUNTIDENTIFIER { get; set; }
        public string ZCLIENTNAME { get; set; }
        /// <summary>
        /// The token arrives as raw bytes and is not interpreted here.
        /// </summary>
        public byte[] ZLASTCONSUMEDCHANGETOKENDATA { get; set; }
    }


    public class ZREMCDMIGRATIONSTATE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZFAILURECOUNT { get; set; }
        /// <summary>
        /// These status columns are integers, not bool, so callers test ZISTERMINATED for non-zero.
        /// </summary>
        public int? ZISTERMINATED { get; set; }
        public int? ZRETRYCOUNT { get; set; }
        public int? ZSTATE { get; set; }
        public float? ZTIMEELAPSED { get; set; }
        /// <summary>
        /// Raw bytes, unlike the string ZACCOUNTIDENTIFIER in ZREMCDCHANGETRACKINGSTATE.
        /// </summary>
        public byte[] ZACCOUNTIDENTIFIER { get; set; }
    }


    /// <summary>
    /// Core Data stores a whole entity hierarchy in one table, so this class carries the union of
    /// every subentity's columns. Z_ENT picks the entity, found through the store's Z_PRIMARYKEY
    /// table, and columns that entity does not define come back null. That is why nearly every
    /// property is nullable and why a row must be read by its Z_ENT before its columns are
    /// interpreted.
    /// </summary>
    public class ZREMCDOBJECT
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The ZCK columns hold per-row cloud sync state as plain integers; no enum mapping happens
        /// here.
        /// </summary>
        public int? ZCKDIRTYFLAGS { get; set; }
        public int? ZCKNEEDSINITIALFETCHFROMCLOUD { get; set; }
        public int? ZCKNEEDSTOBEFETCHEDFROMCLOUD { get; set; }
        public int? ZMARKEDFORDELETION { get; set; }
        public int? ZMINIMUMSUPPORTEDAPPVERSION { get; set; }
        /// <summary>
        /// ZACCOUNT and the similar integer relationship columns below, such as ZREMINDER, ZLIST
        /// and ZPARENTLIST, hold Z_PK values of other rows in this same table. The mapper does not
        /// join them, so following one means another query on ZREMCDOBJECT.
        /// </summary>
        public int? ZACCOUNT { get; set; }
        public int? ZCKCLOUDSTATE { get; set; }
        public int? ZDAALLOWSCALENDARADDDELETEMODIFY { get; set; }
        public int? ZDASUPPORTSSHAREDCALENDARS { get; set; }
        public int? ZDAWASMIGRATED { get; set; }
        public int? ZDIDCHOOSETOMIGRATE { get; set; }
        public int? ZDIDCHOOSETOMIGRATELOCALLY { get; set; }
        public int? ZDIDFINISHMIGRATION { get; set; }
        public int? ZINACTIVE { get; set; }
        public int? ZTYPE { get; set; }
        public int? ZREMINDER { get; set; }
        public int? ZTRIGGER { get; set; }
        /// <summary>
        /// Z6_TRIGGER holds the entity number of the row that ZTRIGGER points at, which Core Data
        /// adds when a relationship's target has subentities. Together, ZTRIGGER plus Z6_TRIGGER
        /// fully identify the target row.
        /// </summary>
        public int? Z6_TRIGGER { get; set; }
        public int? ZALARM { get; set; }
        public int? ZPROXIMITY { get; set; }
        public int? ZEVENT { get; set; }
        public int? ZSTATUS { get; set; }
        public int? ZASSIGNEE { get; set; }
        public int? ZORIGINATOR { get; set; }
        /// <summary>
        /// The numeric suffixes mark distinct columns: ZREMINDER1 through ZREMINDER4 each belong to
        /// a different subentity whose relationship has the same base name, so which one to read
        /// depends on the row's Z_ENT.
        /// </summary>
        public int? ZREMINDER1 { get; set; }
        public int? ZREMINDER2 { get; set; }
        public int? ZFILESIZE { get; set; }
        public int? ZHEIGHT { get; set; }
        public int? ZWIDTH { get; set; }
        public int? ZREMINDER3 { get; set; }
        public int? ZOWNER { get; set; }
        public int? ZDADISPLAYORDER { get; set; }
        public int? ZDAISEVENTONLYCONTAINER { get; set; }
        public int? ZDAISIMMUTABLE { get; set; }
        public int? ZDAISNOTIFICATIONSCOLLECTION { get; set; }
        public int? ZDAISREADONLY { get; set; }
        public int? ZISGROUP { get; set; }
        public int? ZSHARINGSTATUS { get; set; }
        public int? ZSHOWINGLARGEATTACHMENTS { get; set; }
        public int? ZSORTINGDIRECTION { get; set; }
        public int? ZPARENTACCOUNT { get; set; }
        public int? ZPARENTLIST { get; set; }
        public int? ZSHAREDOWNER { get; set; }
        public int? ZFIRSTDAYOFTHEWEEK { get; set; }
        public int? ZFREQUENCY { get; set; }
        public int? ZINTERVAL { get; set; }
        public int? ZOCCURRENCECOUNT { get; set; }
        public int? ZREMINDER4 { get; set; }
        /// <summary>
        /// Flag columns are mapped as int? rather than bool, so callers test them for non-zero and
        /// treat null as "not defined for this entity".
        /// </summary>
        public int? ZALLDAY { get; set; }
        public int? ZCOMPLETED { get; set; }
        public int? ZDISPLAYDATEISALLDAY { get; set; }
        public int? ZDISPLAYDATEUPDATEDFORSECONDSFROMGMT { get; set; }
        public int? ZFLAGGED { get; set; }
        public int? ZICSDISPLAYORDER { get; set; }
        public int? ZPRIORITY { get; set; }
        public int? ZLIST { get; set; }
        public int? ZPARENTREMINDER { get; set; }
        public int? ZACCESSLEVEL { get; set; }
        public int? ZSTATUS1 { get; set; }
        public int? ZLIST1 { get; set; }
        public int? ZSORTINGDIRECTION1 { get; set; }
        public int? ZPARENTACCOUNT1 { get; set; }
        public int? ZSMARTLIST { get; set; }
        /// <summary>
        /// The Z_FOK_ columns are Core Data's ordering keys for ordered to-many relationships; each
        /// gives this row's position within the matching parent's ordered set.
        /// </summary>
        public int? Z4REMINDERS { get; set; }
        public int? Z_FOK_REMINDER { get; set; }
        public int? Z_FOK_REMINDER1 { get; set; }
        public int? Z_FOK_PARENTLIST { get; set; }
        public int? Z_FOK_PARENTACCOUNT { get; set; }
        public int? Z_FOK_REMINDER2 { get; set; }
        public int? Z_FOK_LIST { get; set; }
        public int? Z_FOK_PARENTACCOUNT1 { get; set; }
        /// <summary>
        /// All date columns are read as raw doubles, and converting them to times is up to the
        /// caller.
        /// </summary>
        public double? ZACKNOWLEDGEDDATE { get; set; }
        /// <summary>
        /// Coordinates, radius and time interval are read into float?.
        /// </summary>
        public float? ZLATITUDE { get; set; }
        public float? ZLONGITUDE { get; set; }
        public float? ZRADIUS { get; set; }
        public float? ZTIMEINTERVAL { get; set; }
        public double? ZASSIGNEDDATE { get; set; }
        public float? ZLENGTH { get; set; }
        public double? ZLASTUSERACCESSDATE { get; set; }
        public double? ZENDDATE { get; set; }
        public double? ZCOMPLETIONDATE { get; set; }
        public double? ZCREATIONDATE { get; set; }
        public double? ZDISPLAYDATEDATE { get; set; }
        public double? ZDUEDATE { get; set; }
        public double? ZLASTBANNERPRESENTATIONDATE { get; set; }
        public double? ZLASTMODIFIEDDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public float? ZEND { get; set; }
        public double? ZLASTMODIFIEDDATE1 { get; set; }
        public float? ZSTART { get; set; }
        /// <summary>
        /// These string identifiers are stored as text, while the identifier columns further down
        /// are blobs.
        /// </summary>
        public string ZCKIDENTIFIER { get; set; }
        public string ZCKZONEOWNERNAME { get; set; }
        public string ZDAPUSHKEY { get; set; }
        public string ZDASYNCTOKEN { get; set; }
        public string ZEXTERNALIDENTIFIER { get; set; }
        public string ZEXTERNALMODIFICATIONTAG { get; set; }
        public string ZCKUSERRECORDNAME { get; set; }
        public string ZDACONSTRAINTSDESCRIPTIONPATH { get; set; }
        public string ZNAME { get; set; }
        public string ZALARMUID { get; set; }
        public string ZORIGINALALARMUID { get; set; }
        public string ZADDRESS { get; set; }
        public string ZCONTACTLABEL { get; set; }
        public string ZLOCATIONUID { get; set; }
        public string ZREFERENCEFRAMESTRING { get; set; }
        public string ZROUTING { get; set; }
        public string ZTITLE { get; set; }
        public string ZCKASSIGNEEIDENTIFIER { get; set; }
        public string ZCKORIGINATORIDENTIFIER { get; set; }
        public string ZUTI { get; set; }
        public string ZFILENAME { get; set; }
        public string ZTRANSCRIBEDTEXT { get; set; }
        public string ZREMINDERIDENTIFIER { get; set; }
        public string ZOLDEXTERNALIDENTIFIER { get; set; }
        public string ZOLDLISTIDENTIFIER { get; set; }
        public string ZOLDEXTERNALIDENTIFIER1 { get; set; }
        public string ZOLDLISTIDENTIFIER1 { get; set; }
        public string ZUUIDSTRING { get; set; }
        public string ZBADGEEMBLEM { get; set; }
        public string ZDAEXTERNALIDENTIFICATIONTAG { get; set; }
        public string ZNAME1 { get; set; }
        public string ZSHAREDOWNERADDRESS { get; set; }
        public string ZSHAREDOWNERNAME { get; set; }
        public string ZSORTINGSTYLE { get; set; }
        public string ZCKPARENTREMINDERIDENTIFIER { get; set; }
        public string ZDACALENDARITEMUNIQUEIDENTIFIER { get; set; }
        public string ZDISPLAYDATETIMEZONE { get; set; }
        public string ZNOTES { get; set; }
        public string ZTIMEZONE { get; set; }
        public string ZTITLE1 { get; set; }
        public string ZADDRESS1 { get; set; }
        public string ZDISPLAYNAME { get; set; }
        public string ZFIRSTNAME { get; set; }
        public string ZLASTNAME { get; set; }
        public string ZMIDDLENAME { get; set; }
        public string ZNAMEPREFIX { get; set; }
        public string ZNAMESUFFIX { get; set; }
        public string ZNICKNAME { get; set; }
        public string ZSMARTLISTTAG { get; set; }
        public string ZSORTINGSTYLE1 { get; set; }
        public string ZSMARTLISTTAG1 { get; set; }
        /// <summary>
        /// ZIDENTIFIER and the owning-list and owning-reminder identifiers are raw bytes, so
        /// comparing them with string identifiers such as ZCKIDENTIFIER needs a conversion first.
        /// </summary>
        public byte[] ZIDENTIFIER { get; set; }
        public byte[] ZOWNINGREMINDERIDENTIFIER { get; set; }
        public string ZURL { get; set; }
        public string ZHOSTURL { get; set; }
        public string ZICSURL { get; set; }
        public byte[] ZOWNINGLISTIDENTIFIER { get; set; }
        public byte[] ZREMINDERID { get; set; }
        /// <summary>
        /// Older and versioned forms of the same data sit in separate columns; all of them arrive
        /// as raw bytes with no parsing.
        /// </summary>
        public byte[] ZRESOLUTIONTOKENMAP { get; set; }
        public byte[] ZRESOLUTIONTOKENMAP_V2_JSON { get; set; }
        public byte[] ZCOLOR { get; set; }
        public byte[] ZCKSERVERRECORDDATA { get; set; }
        public byte[] ZCKSERVERSHAREDATA { get; set; }
        public byte[] ZRESOLUTIONTOKENMAP_V3_JSONDATA { get; set; }
        public byte[] ZLISTIDSMERGEABLEORDERING { get; set; }
        public byte[] ZLISTIDSMERGEABLEORDERING_V2 { get; set; }
        public byte[] ZDATECOMPONENTSDATA { get; set; }
        public byte[] ZMAPKITHANDLE { get; set; }
        public byte[] ZMETADATA { get; set; }
        public byte[] ZDABULKREQUESTS { get; set; }
        public byte[] ZREMINDERIDSMERGEABLEORDERING { get; set; }
        public byte[] ZREMINDERIDSMERGEABLEORDERING_V2_JSON { get; set; }
        /// <summary>
        /// The recurrence fields for days, months, weeks and set positions are blobs; decoding them
        /// into lists is left to the caller.
        /// </summary>
        public byte[] ZDAYSOFTHEMONTH { get; set; }
        public byte[] ZDAYSOFTHEWEEK { get; set; }
        public byte[] ZDAYSOFTHEYEAR { get; set; }
        public byte[] ZMONTHSOFTHEYEAR { get; set; }
        public byte[] ZSETPOSITIONS { get; set; }
        public byte[] ZWEEKSOFTHEYEAR { get; set; }
        public byte[] ZCONTACTHANDLES { get; set; }
        public byte[] ZIMPORTEDICSDATA { get; set; }
        /// <summary>
        /// These document columns are blobs, separate from the ZNOTES and ZTITLE text columns
        /// above.
        /// </summary>
        public byte[] ZNOTESDOCUMENT { get; set; }
        public byte[] ZSIRIFOUNDINAPPSDATA { get; set; }
        public byte[] ZTITLEDOCUMENT { get; set; }
        public byte[] ZUSERACTIVITY { get; set; }
    }


    /// <summary>
    /// ZMANAGERDATA is an undecoded blob, keyed by the text ZIDENTIFIER.
    /// </summary>
    public class ZREMCDREPLICAMANAGER
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZVERSION { get; set; }
        public string ZIDENTIFIER { get; set; }
        public byte[] ZMANAGERDATA { get; set; }
    }


    /// <summary>
    /// Holds one row per tracked object: ZOBJECT is a ZREMCDOBJECT Z_PK, and Z3_OBJECT is that
    /// row's entity number, which together locate the row.
    /// </summary>
    public class ZREMCKCLOUDSTATE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The version counters are plain ints; nothing here compares them.
        /// </summary>
        public int? ZCURRENTLOCALVERSION { get; set; }
        public int? ZINCLOUD { get; set; }
        public int? ZLATESTVERSIONSYNCEDTOCLOUD { get; set; }
        public int? ZOBJECT { get; set; }
        public int? Z3_OBJECT { get; set; }
        /// <summary>
        /// Read as a raw double, like the other Core Data dates.
        /// </summary>
        public double? ZLOCALVERSIONDATE { get; set; }
    }


}
