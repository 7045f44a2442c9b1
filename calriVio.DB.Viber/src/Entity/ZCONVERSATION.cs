/*
 * Holds one row of the ZCONVERSATION table, keyed on Z_PK, as a flat set of nullable values.
 * Integer columns become int?, while several date and measure columns become double? or float?
 * even though they are still tagged DataType.Int. Text columns become strings, and three columns
 * stay raw byte arrays. Each property's FieldAttribute pairs it with a column name, which the
 * data-access layer uses to fill the object. The class keeps no state beyond these values and runs
 * no logic, so any meaning of the codes and tokens it carries lives in the code that reads it.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZCONVERSATION", PkField = "Z_PK")]
    public class ZCONVERSATION
    {
        public ZCONVERSATION()
        {
        }

        /// <summary>
        /// Z_PK is the key named by PkField and the only non-nullable property, so a fresh object
        /// holds 0 here while every other property starts as null.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        /// <summary>
        /// Z_ENT and Z_OPT appear here as plain nullable ints, as they do in the other Z_PK-keyed
        /// classes beside this one.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        /// <summary>
        /// ZACTUALUSERSETTINGS and ZUSERSETTINGS are two separate int? columns, and this class
        /// neither copies nor compares one with the other.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZACTUALUSERSETTINGS")]
        public int? ZACTUALUSERSETTINGS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZBANUSERSINFOFETCHED")]
        public int? ZBANUSERSINFOFETCHED { get; set; }

        /// <summary>
        /// Yes/no-style columns such as ZBEINGDELETED, ZFAVORITE and ZISMUTED are int? rather than
        /// bool, so the stored integer is kept as it is and a null stays distinct from 0.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZBEINGDELETED")]
        public int? ZBEINGDELETED { get; set; }

        /// <summary>
        /// ZCHATLISTTYPE and ZSUBTYPE are kept as raw integers, and no enum is applied to them
        /// here.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZCHATLISTTYPE")]
        public int? ZCHATLISTTYPE { get; set; }

        /// <summary>
        /// ZCOMMUNITYPRIVILEGES, ZROLEPRIVILEGES and ZUSERFLAGS are held as whole integers, and any
        /// bit meaning they carry is not unpacked in this class.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZCOMMUNITYPRIVILEGES")]
        public int? ZCOMMUNITYPRIVILEGES { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZCONTEXT")]
        public int? ZCONTEXT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZDISPLAYINVITATIONLINK")]
        public int? ZDISPLAYINVITATIONLINK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZFAVORITE")]
        public int? ZFAVORITE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZHASATLEASTONEREPLY")]
        public int? ZHASATLEASTONEREPLY { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZISFIRSTLAUNCH")]
        public int? ZISFIRSTLAUNCH { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZISINFOFETCHED")]
        public int? ZISINFOFETCHED { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZISLOCATION")]
        public int? ZISLOCATION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZISMUTED")]
        public int? ZISMUTED { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZJOINED")]
        public int? ZJOINED { get; set; }

        /// <summary>
        /// ZLASTCALLLOGMESSAGECALLSCOUNT matches by name the text column ZLASTCALLLOGMESSAGETYPE
        /// further down, but the two are filled independently.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTCALLLOGMESSAGECALLSCOUNT")]
        public int? ZLASTCALLLOGMESSAGECALLSCOUNT { get; set; }

        /// <summary>
        /// Token columns such as this one, ZLASTMESSAGETOKEN, ZMAXTOKEN and ZSEENSTATUSLASTTOKEN
        /// are int?, so a stored value above 2,147,483,647 would not fit in them.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTLIKETOKEN")]
        public int? ZLASTLIKETOKEN { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTMESSAGETEXTTOKEN")]
        public int? ZLASTMESSAGETEXTTOKEN { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTMESSAGETOKEN")]
        public int? ZLASTMESSAGETOKEN { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTREADTOKEN")]
        public int? ZLASTREADTOKEN { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTSECRETMESSAGETOKEN")]
        public int? ZLASTSECRETMESSAGETOKEN { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTVISIBLEMESSAGEUID")]
        public int? ZLASTVISIBLEMESSAGEUID { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZMAXTOKEN")]
        public int? ZMAXTOKEN { get; set; }

        /// <summary>
        /// ZROLE and ZROLEPRIVILEGES also appear in ZCONVERSATIONROLE, but this class holds its own
        /// copy of these columns and keeps no reference to those rows.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZROLE")]
        public int? ZROLE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZROLEPENDING")]
        public int? ZROLEPENDING { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZROLEPRIVILEGES")]
        public int? ZROLEPRIVILEGES { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSAVETOGALLERYOPTION")]
        public int? ZSAVETOGALLERYOPTION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSEENSTATUSLASTTOKEN")]
        public int? ZSEENSTATUSLASTTOKEN { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSMARTNOTIFICATIONSHOWN")]
        public int? ZSMARTNOTIFICATIONSHOWN { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSMARTSTATE")]
        public int? ZSMARTSTATE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSORTPRIORITY")]
        public int? ZSORTPRIORITY { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSPAMINTERACTIONOPTIONS")]
        public int? ZSPAMINTERACTIONOPTIONS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSUBTYPE")]
        public int? ZSUBTYPE { get; set; }

        /// <summary>
        /// ZUID is an int? separate from the Z_PK key, so both can be present with different
        /// values.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZUID")]
        public int? ZUID { get; set; }

        /// <summary>
        /// ZUNREADCOUNT is taken as stored, and nothing here recounts it from messages.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZUNREADCOUNT")]
        public int? ZUNREADCOUNT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZUSERFLAGS")]
        public int? ZUSERFLAGS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZUSERSETTINGS")]
        public int? ZUSERSETTINGS { get; set; }

        /// <summary>
        /// ZINITIATORPHONENUMINDEX, ZINTERLOCUTOR, ZLASTMESSAGESENDER and ZLASTPINNEDMESSAGE hold
        /// bare integers, and this class resolves none of them to other objects.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZINITIATORPHONENUMINDEX")]
        public int? ZINITIATORPHONENUMINDEX { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZINTERLOCUTOR")]
        public int? ZINTERLOCUTOR { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTMESSAGESENDER")]
        public int? ZLASTMESSAGESENDER { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTPINNEDMESSAGE")]
        public int? ZLASTPINNEDMESSAGE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZAVAILABILITYSTATUS")]
        public int? ZAVAILABILITYSTATUS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZGROUPFLAGS")]
        public int? ZGROUPFLAGS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTBANNERWATCHERCOUNT")]
        public int? ZLASTBANNERWATCHERCOUNT { get; set; }

        /// <summary>
        /// ZLASTMESSAGEID, ZLASTREADMESSAGEID and the two loaded-message id columns are separate
        /// int? values, and no ordering between them is enforced here.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTMESSAGEID")]
        public int? ZLASTMESSAGEID { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTREADMESSAGEID")]
        public int? ZLASTREADMESSAGEID { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLOADEDFROMBULKLASTMESSAGEID")]
        public int? ZLOADEDFROMBULKLASTMESSAGEID { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLOADEDLASTMESSAGEID")]
        public int? ZLOADEDLASTMESSAGEID { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZRESTRICTIONTYPE")]
        public int? ZRESTRICTIONTYPE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZREVISION")]
        public int? ZREVISION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSUBSCRIBED")]
        public int? ZSUBSCRIBED { get; set; }

        /// <summary>
        /// Count columns such as ZSUBSCRIBERSCOUNT and ZWATCHERCOUNT are int?, so they can be null
        /// as well as 0.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZSUBSCRIBERSCOUNT")]
        public int? ZSUBSCRIBERSCOUNT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZUNLISTED")]
        public int? ZUNLISTED { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZVERIFIED")]
        public int? ZVERIFIED { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZWATCHERCOUNT")]
        public int? ZWATCHERCOUNT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZWEBHOOKEXISTS")]
        public int? ZWEBHOOKEXISTS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZWITHOUTPUBLICCHAT")]
        public int? ZWITHOUTPUBLICCHAT { get; set; }

        /// <summary>
        /// ZACCOUNT, ZCATEGORY, ZLOCATION and ZSUBCATEGORY are integers, and ZISLOCATION above is a
        /// separate column from ZLOCATION.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZACCOUNT")]
        public int? ZACCOUNT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZCATEGORY")]
        public int? ZCATEGORY { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLOCATION")]
        public int? ZLOCATION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSUBCATEGORY")]
        public int? ZSUBCATEGORY { get; set; }

        /// <summary>
        /// ZBACKGROUNDLUMINANCE, ZLASTVISIBLEMESSAGEPART and ZTIMEBOMBDURATION are float?, which
        /// keeps about seven significant digits, while the date columns use double?, which keeps
        /// about fifteen to sixteen.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZBACKGROUNDLUMINANCE")]
        public float? ZBACKGROUNDLUMINANCE { get; set; }

        /// <summary>
        /// The date columns carry the Int tag but are double?, so the property can hold a value
        /// such as 700000000.25 with its .25, where an int would drop it.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZDATE")]
        public double? ZDATE { get; set; }

        /// <summary>
        /// ZLASTGENERALNOTIFICATIONDATE, ZLASTLOCALMUTEDATE and the other date columns are filled
        /// separately from ZDATE, and nothing here orders or compares them.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTGENERALNOTIFICATIONDATE")]
        public double? ZLASTGENERALNOTIFICATIONDATE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTLOCALMUTEDATE")]
        public double? ZLASTLOCALMUTEDATE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTVISIBLEMESSAGEPART")]
        public float? ZLASTVISIBLEMESSAGEPART { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSNOOZEDATE")]
        public double? ZSNOOZEDATE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZTIMEBOMBDURATION")]
        public float? ZTIMEBOMBDURATION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTBANNERDATE")]
        public double? ZLASTBANNERDATE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLASTLIKEDATE")]
        public double? ZLASTLIKEDATE { get; set; }

        /// <summary>
        /// Text columns start as null and keep whatever string the row holds, with no trimming,
        /// length limit or format check.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZBACKGROUND")]
        public string ZBACKGROUND { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZBOTBACKGROUNDURL")]
        public string ZBOTBACKGROUNDURL { get; set; }

        /// <summary>
        /// ZGROUPID and ZVIRTUALCONVERSATIONID are text, unlike the integer ZUID.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZGROUPID")]
        public string ZGROUPID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZICONID")]
        public string ZICONID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZINCOMPLETETEXT")]
        public string ZINCOMPLETETEXT { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZLASTBOTKEYBOARD")]
        public string ZLASTBOTKEYBOARD { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZLASTCALLLOGMESSAGETYPE")]
        public string ZLASTCALLLOGMESSAGETYPE { get; set; }

        /// <summary>
        /// ZLASTMESSAGETEXT and ZLASTMESSAGETYPE are columns of the conversation row itself, and
        /// this class does not read them from any message row.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZLASTMESSAGETEXT")]
        public string ZLASTMESSAGETEXT { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZLASTMESSAGETYPE")]
        public string ZLASTMESSAGETYPE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZLASTSERVICEMESSAGEMETADATA")]
        public string ZLASTSERVICEMESSAGEMETADATA { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZMETADATA")]
        public string ZMETADATA { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZNAME")]
        public string ZNAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZSOUNDFILENAME")]
        public string ZSOUNDFILENAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZVIRTUALCONVERSATIONID")]
        public string ZVIRTUALCONVERSATIONID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZAUTHTOKEN")]
        public string ZAUTHTOKEN { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZBACKGROUNDID")]
        public string ZBACKGROUNDID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZCONNECTEDCRMNAME")]
        public string ZCONNECTEDCRMNAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZCOUNTRY")]
        public string ZCOUNTRY { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZEMAIL")]
        public string ZEMAIL { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZGROUPURI")]
        public string ZGROUPURI { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZTAGLINE")]
        public string ZTAGLINE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZWEBSITE")]
        public string ZWEBSITE { get; set; }

        /// <summary>
        /// The three BLOB columns stay raw byte arrays, and their contents are not parsed by this
        /// class.
        /// </summary>
        [FieldAttribute(DataType = DataType.BLOB, Name = "ZINVALIDMESSAGEIDS")]
        public byte[] ZINVALIDMESSAGEIDS { get; set; }

        [FieldAttribute(DataType = DataType.BLOB, Name = "ZLASTMESSAGEEMOTICONSRANGES")]
        public byte[] ZLASTMESSAGEEMOTICONSRANGES { get; set; }

        [FieldAttribute(DataType = DataType.BLOB, Name = "ZLASTMESSAGERANGES")]
        public byte[] ZLASTMESSAGERANGES { get; set; }
    }
}
