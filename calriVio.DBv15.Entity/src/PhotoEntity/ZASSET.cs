/*
 * Holds one asset row as a flat set of settable properties with no behavior, so whatever fills it
 * decides which columns are set. Columns are grouped roughly by type: integers, then doubles and
 * floats, then strings, then byte arrays. Every column except Z_PK is nullable, so a column that
 * is absent or NULL in the source stays null instead of turning into zero. Nothing here validates,
 * converts or links rows.
 */
using System;

namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZASSET
    {
        /// <summary>
        /// Z_PK is the only non-nullable int, so a new ZASSET reports 0 here until it is assigned,
        /// and code that looks for a missing key cannot test it for null.
        /// </summary>
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The int? flags, states and counters below are stored exactly as read, with no range
        /// check, so any stored value passes through unchanged.
        /// </summary>
        public int? ZAVALANCHEPICKTYPE { get; set; }
        public int? ZBUNDLESCOPE { get; set; }
        public int? ZCAMERAPROCESSINGADJUSTMENTSTATE { get; set; }
        public int? ZCLOUDDELETESTATE { get; set; }
        public int? ZCLOUDDOWNLOADREQUESTS { get; set; }
        public int? ZCLOUDHASCOMMENTSBYME { get; set; }
        public int? ZCLOUDHASCOMMENTSCONVERSATION { get; set; }
        public int? ZCLOUDHASUNSEENCOMMENTS { get; set; }
        public int? ZCLOUDISDELETABLE { get; set; }
        public int? ZCLOUDISMYASSET { get; set; }
        public int? ZCLOUDLOCALSTATE { get; set; }
        public int? ZCLOUDPLACEHOLDERKIND { get; set; }
        public int? ZCOMPLETE { get; set; }
        public int? ZDEFERREDPROCESSINGNEEDED { get; set; }
        public int? ZDEPTHTYPE { get; set; }
        public int? ZDERIVEDCAMERACAPTUREDEVICE { get; set; }
        public int? ZFACEAREAPOINTS { get; set; }
        public int? ZFAVORITE { get; set; }
        public int? ZHASADJUSTMENTS { get; set; }
        public int? ZHDRTYPE { get; set; }
        /// <summary>
        /// ZHEIGHT and ZWIDTH are independent int? values; nothing here swaps or adjusts them
        /// according to ZORIENTATION.
        /// </summary>
        public int? ZHEIGHT { get; set; }
        public int? ZHIDDEN { get; set; }
        public int? ZHIGHFRAMERATESTATE { get; set; }
        public int? ZISMAGICCARPET { get; set; }
        public int? ZKIND { get; set; }
        public int? ZKINDSUBTYPE { get; set; }
        public int? ZORIENTATION { get; set; }
        public int? ZPACKEDACCEPTABLECROPRECT { get; set; }
        public int? ZPACKEDBADGEATTRIBUTES { get; set; }
        public int? ZPACKEDPREFERREDCROPRECT { get; set; }
        public int? ZPLAYBACKSTYLE { get; set; }
        public int? ZPLAYBACKVARIATION { get; set; }
        public int? ZSAVEDASSETTYPE { get; set; }
        public int? ZSYNDICATIONSTATE { get; set; }
        public int? ZTHUMBNAILINDEX { get; set; }
        public int? ZTRASHEDSTATE { get; set; }
        public int? ZVIDEOCPDURATIONVALUE { get; set; }
        public int? ZVIDEOCPVISIBILITYSTATE { get; set; }
        public int? ZVIDEODEFERREDPROCESSINGNEEDED { get; set; }
        public int? ZVIDEOKEYFRAMETIMESCALE { get; set; }
        public int? ZVIDEOKEYFRAMEVALUE { get; set; }
        public int? ZVISIBILITYSTATE { get; set; }
        public int? ZWIDTH { get; set; }
        /// <summary>
        /// From here, the int? columns are named like related records, such as ZMASTER, ZMOMENT and
        /// ZIMPORTSESSION. They hold bare numbers, not object references, so no related row is
        /// loaded with this one, and a null simply carries no number.
        /// </summary>
        public int? ZADDITIONALATTRIBUTES { get; set; }
        public int? ZCLOUDFEEDASSETSENTRY { get; set; }
        public int? ZCOMPUTEDATTRIBUTES { get; set; }
        public int? ZCONVERSATION { get; set; }
        public int? ZDAYGROUPHIGHLIGHTBEINGASSETS { get; set; }
        public int? ZDAYGROUPHIGHLIGHTBEINGEXTENDEDASSETS { get; set; }
        public int? ZDAYGROUPHIGHLIGHTBEINGKEYASSET { get; set; }
        public int? ZDAYGROUPHIGHLIGHTBEINGSUMMARYASSETS { get; set; }
        public int? ZEXTENDEDATTRIBUTES { get; set; }
        public int? ZHIGHLIGHTBEINGASSETS { get; set; }
        public int? ZHIGHLIGHTBEINGEXTENDEDASSETS { get; set; }
        public int? ZHIGHLIGHTBEINGKEYASSET { get; set; }
        public int? ZHIGHLIGHTBEINGSUMMARYASSETS { get; set; }
        public int? ZIMPORTSESSION { get; set; }
        public int? ZLIBRARYSCOPE { get; set; }
        public int? ZLIBRARYSCOPEORIGINATOR { get; set; }
        public int? ZMASTER { get; set; }
        public int? ZMEDIAANALYSISATTRIBUTES { get; set; }
        public int? ZMOMENT { get; set; }
        public int? ZMOMENTSHARE { get; set; }
        public int? ZMONTHHIGHLIGHTBEINGFIRSTASSET { get; set; }
        public int? ZMONTHHIGHLIGHTBEINGKEYASSET { get; set; }
        public int? ZYEARHIGHLIGHTBEINGKEYASSET { get; set; }
        public int? Z_FOK_CLOUDFEEDASSETSENTRY { get; set; }
        /// <summary>
        /// Date-like columns are double? and keep the raw stored number; no conversion to DateTime
        /// happens here.
        /// </summary>
        public double? ZADDEDDATE { get; set; }
        public double? ZADJUSTMENTTIMESTAMP { get; set; }
        public double? ZANALYSISSTATEMODIFICATIONDATE { get; set; }
        public double? ZCLOUDBATCHPUBLISHDATE { get; set; }
        public double? ZCLOUDLASTVIEWEDCOMMENTDATE { get; set; }
        public double? ZCLOUDSERVERPUBLISHDATE { get; set; }
        public float? ZCURATIONSCORE { get; set; }
        public double? ZDATECREATED { get; set; }
        public float? ZDURATION { get; set; }
        public double? ZFACEADJUSTMENTVERSION { get; set; }
        public float? ZHDRGAIN { get; set; }
        public float? ZHIGHLIGHTVISIBILITYSCORE { get; set; }
        public double? ZLASTSHAREDDATE { get; set; }
        /// <summary>
        /// ZLATITUDE and ZLONGITUDE are float?, which holds about seven significant digits, so a
        /// stored 12.3456789 reads back as roughly 12.34568.
        /// </summary>
        public float? ZLATITUDE { get; set; }
        public float? ZLONGITUDE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public float? ZOVERALLAESTHETICSCORE { get; set; }
        public float? ZPROMOTIONSCORE { get; set; }
        public float? ZSORTTOKEN { get; set; }
        public double? ZTRASHEDDATE { get; set; }
        /// <summary>
        /// String columns stay null when absent, and ZUUID gets no format check, so empty or
        /// malformed text passes through.
        /// </summary>
        public string ZAVALANCHEUUID { get; set; }
        public string ZCLOUDASSETGUID { get; set; }
        public string ZCLOUDBATCHID { get; set; }
        public string ZCLOUDCOLLECTIONGUID { get; set; }
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
        /// <summary>
        /// ZDIRECTORY and ZFILENAME are separate strings; nothing here joins them, and either one
        /// may be null on its own.
        /// </summary>
        public string ZDIRECTORY { get; set; }
        public string ZFILENAME { get; set; }
        public string ZMEDIAGROUPUUID { get; set; }
        public string ZORIGINALCOLORSPACE { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
        public string ZUUID { get; set; }
        /// <summary>
        /// Byte[] is the System type, which is why this file imports System; it is the same type as
        /// byte[] in the other files, and both arrays are kept as opaque bytes with no parsing.
        /// </summary>
        public Byte[] ZIMAGEREQUESTHINTS { get; set; }
        public Byte[] ZLOCATIONDATA { get; set; }
    }
}
