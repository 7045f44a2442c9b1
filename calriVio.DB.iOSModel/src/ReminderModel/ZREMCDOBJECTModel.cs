/*
 * Holds one row of a wide table in which each row fills only some of the many columns. Every field
 * except Z_PK is nullable, so unset columns read as null rather than a default. Numbers are long?,
 * most dates double?, a few measures float?, text string and opaque data byte[]. Properties ending
 * in 1, 2, 3 or 4 are separate columns from the unsuffixed ones, and nothing in the class keeps
 * them in step.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ZREMCDOBJECTModel
    {
        /// <summary>
        /// Z_PK is a non-nullable long, so a new instance starts at 0 until the reader or caller
        /// sets it.
        /// </summary>
        public long Z_PK { get; set; }
        /// <summary>
        /// Z_ENT and Z_OPT are long? here, while the other reminder classes use int? for the same
        /// names; moving a value from this class into those needs an explicit cast.
        /// </summary>
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Columns from here on are long? rather than bool?, so a stored 1 or 0 arrives as that
        /// integer, and callers compare numbers rather than true and false.
        /// </summary>
        public long? ZCKDIRTYFLAGS { get; set; }
        public long? ZCKNEEDSINITIALFETCHFROMCLOUD { get; set; }
        public long? ZCKNEEDSTOBEFETCHEDFROMCLOUD { get; set; }
        public long? ZMARKEDFORDELETION { get; set; }
        public long? ZMINIMUMSUPPORTEDAPPVERSION { get; set; }
        /// <summary>
        /// ZACCOUNT, ZPARENTACCOUNT and similar fields are plain long? values. The class holds no
        /// references between rows, so any lookup by these numbers happens outside it.
        /// </summary>
        public long? ZACCOUNT { get; set; }
        public long? ZCKCLOUDSTATE { get; set; }
        public long? ZDAALLOWSCALENDARADDDELETEMODIFY { get; set; }
        public long? ZDASUPPORTSSHAREDCALENDARS { get; set; }
        public long? ZDAWASMIGRATED { get; set; }
        public long? ZDIDCHOOSETOMIGRATE { get; set; }
        public long? ZDIDCHOOSETOMIGRATELOCALLY { get; set; }
        public long? ZDIDFINISHMIGRATION { get; set; }
        public long? ZINACTIVE { get; set; }
        public long? ZTYPE { get; set; }
        /// <summary>
        /// ZREMINDER and ZREMINDER1 through ZREMINDER4 are five independent fields; setting one
        /// leaves the others unchanged.
        /// </summary>
        public long? ZREMINDER { get; set; }
        public long? ZTRIGGER { get; set; }
        public long? Z6_TRIGGER { get; set; }
        public long? ZALARM { get; set; }
        public long? ZPROXIMITY { get; set; }
        public long? ZEVENT { get; set; }
        public long? ZSTATUS { get; set; }
        public long? ZASSIGNEE { get; set; }
        public long? ZORIGINATOR { get; set; }
        public long? ZREMINDER1 { get; set; }
        public long? ZREMINDER2 { get; set; }
        /// <summary>
        /// ZFILESIZE, ZHEIGHT and ZWIDTH are long?, so a value above the int range, such as
        /// 3000000000, still fits.
        /// </summary>
        public long? ZFILESIZE { get; set; }
        public long? ZHEIGHT { get; set; }
        public long? ZWIDTH { get; set; }
        public long? ZREMINDER3 { get; set; }
        public long? ZOWNER { get; set; }
        public long? ZDADISPLAYORDER { get; set; }
        public long? ZDAISEVENTONLYCONTAINER { get; set; }
        public long? ZDAISIMMUTABLE { get; set; }
        public long? ZDAISNOTIFICATIONSCOLLECTION { get; set; }
        public long? ZDAISREADONLY { get; set; }
        public long? ZISGROUP { get; set; }
        public long? ZSHARINGSTATUS { get; set; }
        public long? ZSHOWINGLARGEATTACHMENTS { get; set; }
        public long? ZSORTINGDIRECTION { get; set; }
        public long? ZPARENTACCOUNT { get; set; }
        public long? ZPARENTLIST { get; set; }
        public long? ZSHAREDOWNER { get; set; }
        public long? ZFIRSTDAYOFTHEWEEK { get; set; }
        public long? ZFREQUENCY { get; set; }
        public long? ZINTERVAL { get; set; }
        public long? ZOCCURRENCECOUNT { get; set; }
        public long? ZREMINDER4 { get; set; }
        public long? ZALLDAY { get; set; }
        public long? ZCOMPLETED { get; set; }
        public long? ZDISPLAYDATEISALLDAY { get; set; }
        public long? ZDISPLAYDATEUPDATEDFORSECONDSFROMGMT { get; set; }
        public long? ZFLAGGED { get; set; }
        public long? ZICSDISPLAYORDER { get; set; }
        public long? ZPRIORITY { get; set; }
        public long? ZLIST { get; set; }
        public long? ZPARENTREMINDER { get; set; }
        public long? ZACCESSLEVEL { get; set; }
        /// <summary>
        /// ZSTATUS1, ZLIST1, ZSORTINGDIRECTION1 and ZPARENTACCOUNT1 are distinct from their
        /// unsuffixed namesakes earlier in the class, and each keeps its own value.
        /// </summary>
        public long? ZSTATUS1 { get; set; }
        public long? ZLIST1 { get; set; }
        public long? ZSORTINGDIRECTION1 { get; set; }
        public long? ZPARENTACCOUNT1 { get; set; }
        public long? ZSMARTLIST { get; set; }
        public long? Z4REMINDERS { get; set; }
        /// <summary>
        /// The Z_FOK_ fields are long? values set independently of ZREMINDER, ZLIST and the parent
        /// fields; nothing here recalculates them.
        /// </summary>
        public long? Z_FOK_REMINDER { get; set; }
        public long? Z_FOK_REMINDER1 { get; set; }
        public long? Z_FOK_PARENTLIST { get; set; }
        public long? Z_FOK_PARENTACCOUNT { get; set; }
        public long? Z_FOK_REMINDER2 { get; set; }
        public long? Z_FOK_LIST { get; set; }
        public long? Z_FOK_PARENTACCOUNT1 { get; set; }
        /// <summary>
        /// Date fields such as ZACKNOWLEDGEDDATE are double?, keeping about fifteen significant
        /// digits, so a value such as 700000000.25 keeps its quarter.
        /// </summary>
        public double? ZACKNOWLEDGEDDATE { get; set; }
        /// <summary>
        /// ZLATITUDE, ZLONGITUDE and ZRADIUS are float?, which holds about seven significant
        /// digits, so a latitude of 37.3348712 is kept only to about 37.33487.
        /// </summary>
        public float? ZLATITUDE { get; set; }
        public float? ZLONGITUDE { get; set; }
        public float? ZRADIUS { get; set; }
        /// <summary>
        /// ZTIMEINTERVAL and ZLENGTH are float? as well, unlike the double? date fields around
        /// them.
        /// </summary>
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
        /// <summary>
        /// ZEND and ZSTART are float?, while ZENDDATE and ZSTARTDATE are double?. The pairs are
        /// separate fields, and nothing converts between them.
        /// </summary>
        public float? ZEND { get; set; }
        public double? ZLASTMODIFIEDDATE1 { get; set; }
        public float? ZSTART { get; set; }
        /// <summary>
        /// String columns start here. Each is null until set, and an empty string is a different
        /// value from null.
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
        /// <summary>
        /// ZTITLE1 and ZNAME1 are separate from ZTITLE and ZNAME above, so code reading a title or
        /// name must choose which field it needs.
        /// </summary>
        public string ZTITLE1 { get; set; }
        public string ZADDRESS1 { get; set; }
        public string ZDISPLAYNAME { get; set; }
        /// <summary>
        /// The name parts from ZFIRSTNAME to ZNICKNAME are stored separately. The class builds no
        /// combined name from them, and ZDISPLAYNAME is set on its own.
        /// </summary>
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
        /// ZIDENTIFIER and ZOWNINGREMINDERIDENTIFIER are byte[] rather than string, so comparing
        /// two of them needs a content comparison, because == on arrays compares references.
        /// </summary>
        public byte[] ZIDENTIFIER { get; set; }
        public byte[] ZOWNINGREMINDERIDENTIFIER { get; set; }
        /// <summary>
        /// ZURL, ZHOSTURL and ZICSURL are plain strings; the class does no parsing or validation on
        /// them.
        /// </summary>
        public string ZURL { get; set; }
        public string ZHOSTURL { get; set; }
        public string ZICSURL { get; set; }
        public byte[] ZOWNINGLISTIDENTIFIER { get; set; }
        public byte[] ZREMINDERID { get; set; }
        public byte[] ZRESOLUTIONTOKENMAP { get; set; }
        /// <summary>
        /// Suffixed variants such as ZRESOLUTIONTOKENMAP_V2_JSON and
        /// ZRESOLUTIONTOKENMAP_V3_JSONDATA are separate byte arrays from ZRESOLUTIONTOKENMAP, and
        /// each is set independently.
        /// </summary>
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
        /// The day, week, month and position arrays are raw byte[] values, and the class does not
        /// decode them into numbers.
        /// </summary>
        public byte[] ZDAYSOFTHEMONTH { get; set; }
        public byte[] ZDAYSOFTHEWEEK { get; set; }
        public byte[] ZDAYSOFTHEYEAR { get; set; }
        public byte[] ZMONTHSOFTHEYEAR { get; set; }
        public byte[] ZSETPOSITIONS { get; set; }
        public byte[] ZWEEKSOFTHEYEAR { get; set; }
        public byte[] ZCONTACTHANDLES { get; set; }
        public byte[] ZIMPORTEDICSDATA { get; set; }
        public byte[] ZNOTESDOCUMENT { get; set; }
        public byte[] ZSIRIFOUNDINAPPSDATA { get; set; }
        public byte[] ZTITLEDOCUMENT { get; set; }
        /// <summary>
        /// Like every array property here, ZUSERACTIVITY holds whatever reference is assigned, so a
        /// caller that changes the array contents changes what this instance holds.
        /// </summary>
        public byte[] ZUSERACTIVITY { get; set; }
    }
}
