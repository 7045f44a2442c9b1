/*
 * Maps one asset row, the widest record here. It holds states, sizes, flags and many nullable
 * integer links to other rows, along with doubles for dates, scores and coordinates. It also has
 * text for file naming and identifiers, and two raw byte arrays. SqlSugar reads the properties by
 * name, so their order carries no meaning.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZGENERICASSET
    {
        /// <summary>
        /// Only the row key is non-nullable. All other properties return null for a NULL cell, so
        /// zero and a missing value stay distinguishable.
        /// </summary>
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZAVALANCHEPICKTYPE { get; set; }
        public long? ZCLOUDDELETESTATE { get; set; }
        public long? ZCLOUDDOWNLOADREQUESTS { get; set; }
        public long? ZCLOUDHASCOMMENTSBYME { get; set; }
        public long? ZCLOUDHASCOMMENTSCONVERSATION { get; set; }
        public long? ZCLOUDHASUNSEENCOMMENTS { get; set; }
        public long? ZCLOUDISDELETABLE { get; set; }
        public long? ZCLOUDISMYASSET { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZCLOUDPLACEHOLDERKIND { get; set; }
        public long? ZCOMPLETE { get; set; }
        public long? ZCUSTOMRENDEREDVALUE { get; set; }
        public long? ZDEFERREDPROCESSINGNEEDED { get; set; }
        public long? ZDEPTHSTATES { get; set; }
        public long? ZFACEAREAPOINTS { get; set; }
        /// <summary>
        /// Favorite and hidden are integers rather than bools, so a check needs a numeric
        /// comparison plus a null case.
        /// </summary>
        public long? ZFAVORITE { get; set; }
        public long? ZGROUPINGSTATE { get; set; }
        public long? ZHASADJUSTMENTS { get; set; }
        /// <summary>
        /// Height and width are stored separately from orientation, and nothing here applies the
        /// orientation to them.
        /// </summary>
        public long? ZHEIGHT { get; set; }
        public long? ZHIDDEN { get; set; }
        public long? ZKIND { get; set; }
        public long? ZKINDSUBTYPE { get; set; }
        public long? ZLOCALRESOURCESSTATE { get; set; }
        public long? ZORIENTATION { get; set; }
        /// <summary>
        /// Packed crop and badge values arrive as single integers, and this record does not unpack
        /// them into their parts.
        /// </summary>
        public long? ZPACKEDACCEPTABLECROPRECT { get; set; }
        public long? ZPACKEDBADGEATTRIBUTES { get; set; }
        public long? ZPACKEDPREFERREDCROPRECT { get; set; }
        public long? ZPLAYBACKSTYLE { get; set; }
        public long? ZPLAYBACKVARIATION { get; set; }
        public long? ZSAVEDASSETTYPE { get; set; }
        public long? ZSNOWPLOWSTATE { get; set; }
        public long? ZTHUMBNAILINDEX { get; set; }
        /// <summary>
        /// Trashed state and trashed date are separate columns. The record allows one to be null
        /// while the other is set, so a caller should check both.
        /// </summary>
        public long? ZTRASHEDSTATE { get; set; }
        public long? ZVIDEOCPDURATIONVALUE { get; set; }
        public long? ZVIDEOCPVISIBILITYSTATE { get; set; }
        public long? ZVISIBILITYSTATE { get; set; }
        public long? ZWIDTH { get; set; }
        /// <summary>
        /// These link columns hold numbers only, and there are no navigation properties. Reaching a
        /// related record, such as the extended attributes one, takes a separate query.
        /// </summary>
        public long? ZADDITIONALATTRIBUTES { get; set; }
        public long? ZCLOUDFEEDASSETSENTRY { get; set; }
        public long? ZCOMPUTEDATTRIBUTES { get; set; }
        public long? ZDAYGROUPHIGHLIGHTBEINGASSETS { get; set; }
        public long? ZDAYGROUPHIGHLIGHTBEINGEXTENDEDASSETS { get; set; }
        public long? ZDAYGROUPHIGHLIGHTBEINGKEYASSET { get; set; }
        public long? ZDAYGROUPHIGHLIGHTBEINGSUMMARYASSETS { get; set; }
        /// <summary>
        /// The extended attributes record carries its own asset column. The link therefore exists
        /// on both sides as independent numbers that nothing here keeps consistent.
        /// </summary>
        public long? ZEXTENDEDATTRIBUTES { get; set; }
        public long? ZHIGHLIGHTBEINGASSETS { get; set; }
        public long? ZHIGHLIGHTBEINGEXTENDEDASSETS { get; set; }
        public long? ZHIGHLIGHTBEINGKEYASSET { get; set; }
        public long? ZHIGHLIGHTBEINGSUMMARYASSETS { get; set; }
        public long? ZIMPORTSESSION { get; set; }
        public long? ZMASTER { get; set; }
        public long? ZMEDIAANALYSISATTRIBUTES { get; set; }
        public long? ZMOMENT { get; set; }
        public long? ZMOMENTSHARE { get; set; }
        public long? ZMONTHHIGHLIGHTBEINGFIRSTASSET { get; set; }
        public long? ZMONTHHIGHLIGHTBEINGKEYASSET { get; set; }
        public long? ZSEARCHDATA { get; set; }
        public long? ZSOURCEASSETFORDUPLICATION { get; set; }
        public long? Z34_SOURCEASSETFORDUPLICATION { get; set; }
        public long? ZYEARHIGHLIGHTBEINGKEYASSET { get; set; }
        public long? Z_FOK_IMPORTSESSION { get; set; }
        public long? Z_FOK_CLOUDFEEDASSETSENTRY { get; set; }
        /// <summary>
        /// Dates are raw doubles exactly as stored, and converting them to calendar time is left to
        /// the caller.
        /// </summary>
        public double? ZADDEDDATE { get; set; }
        public double? ZADJUSTMENTTIMESTAMP { get; set; }
        public double? ZANALYSISSTATEMODIFICATIONDATE { get; set; }
        public double? ZCLOUDBATCHPUBLISHDATE { get; set; }
        public double? ZCLOUDLASTVIEWEDCOMMENTDATE { get; set; }
        public double? ZCLOUDSERVERPUBLISHDATE { get; set; }
        /// <summary>
        /// Scores are nullable doubles, so an asset that was never scored reads as null rather than
        /// zero.
        /// </summary>
        public double? ZCURATIONSCORE { get; set; }
        public double? ZDATECREATED { get; set; }
        public double? ZDURATION { get; set; }
        public double? ZFACEADJUSTMENTVERSION { get; set; }
        public double? ZHDRGAIN { get; set; }
        public double? ZHIGHLIGHTVISIBILITYSCORE { get; set; }
        public double? ZLASTSHAREDDATE { get; set; }
        public double? ZLATITUDE { get; set; }
        public double? ZLONGITUDE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public double? ZOVERALLAESTHETICSCORE { get; set; }
        public double? ZPROMOTIONSCORE { get; set; }
        public double? ZSORTTOKEN { get; set; }
        public double? ZTRASHEDDATE { get; set; }
        public string ZAVALANCHEUUID { get; set; }
        public string ZCLOUDASSETGUID { get; set; }
        public string ZCLOUDBATCHID { get; set; }
        public string ZCLOUDCOLLECTIONGUID { get; set; }
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
        /// <summary>
        /// Directory and file name are separate strings, and nothing here combines them into a
        /// path.
        /// </summary>
        public string ZDIRECTORY { get; set; }
        public string ZFILENAME { get; set; }
        public string ZGROUPINGUUID { get; set; }
        public string ZMEDIAGROUPUUID { get; set; }
        public string ZORIGINALCOLORSPACE { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
        public string ZUUID { get; set; }
        /// <summary>
        /// Both byte arrays are kept raw and undecoded.
        /// </summary>
        public byte[] ZIMAGEREQUESTHINTS { get; set; }
        public byte[] ZLOCATIONDATA { get; set; }
    }
}
