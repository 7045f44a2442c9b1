/*
 * Mirrors one asset row, the widest record in the set, loaded through SqlSugar's default name
 * matching of class to table and property to column. It reaches other entities only by raw
 * nullable integers such as ZCOMPUTEDATTRIBUTES and ZMEDIAANALYSISATTRIBUTES, while those
 * attribute classes carry their own ZASSET columns, so each direction has to be queried
 * explicitly. Location, image hints and other blobs stay as byte arrays, dates stay as doubles and
 * flags stay as nullable integers, which leaves all interpretation to callers.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZGENERICASSET
    {
           /// <summary>
           /// The only non-nullable property; every other column may be NULL, and then it loads as
           /// null.
           /// </summary>
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           public Int64? ZAVALANCHEPICKTYPE{get;set;}
           public string ZAVALANCHEUUID{get;set;}
           public Int64? ZCLOUDDELETESTATE{get;set;}
           public Int64? ZCLOUDDOWNLOADREQUESTS{get;set;}
           public Int64? ZCLOUDHASCOMMENTSBYME{get;set;}
           public Int64? ZCLOUDHASCOMMENTSCONVERSATION{get;set;}
           public Int64? ZCLOUDHASUNSEENCOMMENTS{get;set;}
           public Int64? ZCLOUDISDELETABLE{get;set;}
           public Int64? ZCLOUDISMYASSET{get;set;}
           public Int64? ZCLOUDLOCALSTATE{get;set;}
           public Int64? ZCLOUDPLACEHOLDERKIND{get;set;}
           public Int64? ZCOMPLETE{get;set;}
           public Int64? ZCUSTOMRENDEREDVALUE{get;set;}
           /// <summary>
           /// Directory and file name are separate strings, and combining them is left to callers.
           /// </summary>
           public string ZDIRECTORY{get;set;}
           public Int64? ZDEPTHSTATES{get;set;}
           public Int64? ZFACEAREAPOINTS{get;set;}
           public Int64? ZFAVORITE{get;set;}
           public string ZFILENAME{get;set;}
           public string ZGROUPINGUUID{get;set;}
           public Int64? ZGROUPINGSTATE{get;set;}
           public Int64? ZHASADJUSTMENTS{get;set;}
           /// <summary>
           /// Height and width may be null, so guard against null and zero before computing a
           /// ratio; for example, ZWIDTH 3024 and ZHEIGHT 4032 give 3024 / 4032 = 0.75.
           /// </summary>
           public Int64? ZHEIGHT{get;set;}
           public Int64? ZHIDDEN{get;set;}
           public byte[] ZIMAGEREQUESTHINTS{get;set;}
           public Int64? ZKIND{get;set;}
           public Int64? ZKINDSUBTYPE{get;set;}
           /// <summary>
           /// Location arrives as an unparsed byte array, separate from the ZLATITUDE and
           /// ZLONGITUDE doubles below; the class does not reconcile the two.
           /// </summary>
           public byte[] ZLOCATIONDATA{get;set;}
           public Int64? ZLOCALRESOURCESSTATE{get;set;}
           public Int64? ZORIENTATION{get;set;}
           public string ZORIGINALCOLORSPACE{get;set;}
           /// <summary>
           /// Each crop rectangle is stored as a single integer, and this class does no unpacking.
           /// </summary>
           public Int64? ZPACKEDACCEPTABLECROPRECT{get;set;}
           public Int64? ZPACKEDPREFERREDCROPRECT{get;set;}
           public Int64? ZPLAYBACKSTYLE{get;set;}
           public Int64? ZPLAYBACKVARIATION{get;set;}
           public Int64? ZSAVEDASSETTYPE{get;set;}
           public Int64? ZTHUMBNAILINDEX{get;set;}
           public Int64? ZTRASHEDSTATE{get;set;}
           /// <summary>
           /// This integer and the ZDURATION double below are independent properties, with no
           /// conversion between them.
           /// </summary>
           public Int64? ZVIDEOCPDURATIONVALUE{get;set;}
           public Int64? ZVIDEOCPVISIBILITYSTATE{get;set;}
           public Int64? ZVISIBILITYSTATE{get;set;}
           public Int64? ZWIDTH{get;set;}
           public Int64? ZADDITIONALATTRIBUTES{get;set;}
           public Int64? ZCLOUDFEEDASSETSENTRY{get;set;}
           public Int64? ZCOMPUTEDATTRIBUTES{get;set;}
           public Int64? ZHIGHLIGHTBEINGASSETS{get;set;}
           public Int64? ZHIGHLIGHTBEINGEXTENDEDASSETS{get;set;}
           public Int64? ZHIGHLIGHTBEINGKEYASSET{get;set;}
           public Int64? ZHIGHLIGHTBEINGOVERVIEWASSETS{get;set;}
           public Int64? ZHIGHLIGHTBEINGSUMMARYASSETS{get;set;}
           public Int64? ZIMPORTSESSION{get;set;}
           public Int64? ZMASTER{get;set;}
           public Int64? ZMEDIAANALYSISATTRIBUTES{get;set;}
           public Int64? ZMOMENT{get;set;}
           public Int64? ZMOMENTSHARE{get;set;}
           public Int64? ZSEARCHDATA{get;set;}
           public Int64? ZSOURCEASSETFORDUPLICATION{get;set;}
           /// <summary>
           /// Z30_ and Z_FOK_ columns sit beside the link they are named after and load as separate
           /// nullable integers, with no check between them.
           /// </summary>
           public Int64? Z30_SOURCEASSETFORDUPLICATION{get;set;}
           public Int64? Z_FOK_IMPORTSESSION{get;set;}
           public Int64? Z_FOK_CLOUDFEEDASSETSENTRY{get;set;}
           public Int64? Z_FOK_MOMENT{get;set;}
           /// <summary>
           /// Every date column is a nullable double holding the stored number unchanged;
           /// converting it to DateTime, including choosing the time base, is the caller's job.
           /// </summary>
           public double? ZADDEDDATE{get;set;}
           public double? ZADJUSTMENTTIMESTAMP{get;set;}
           public double? ZCLOUDBATCHPUBLISHDATE{get;set;}
           public string ZCLOUDBATCHID{get;set;}
           public string ZCLOUDASSETGUID{get;set;}
           public string ZCLOUDCOLLECTIONGUID{get;set;}
           public double? ZCLOUDLASTVIEWEDCOMMENTDATE{get;set;}
           public string ZCLOUDOWNERHASHEDPERSONID{get;set;}
           public double? ZCLOUDSERVERPUBLISHDATE{get;set;}
           public double? ZCURATIONSCORE{get;set;}
           public double? ZDATECREATED{get;set;}
           public double? ZDURATION{get;set;}
           public double? ZFACEADJUSTMENTVERSION{get;set;}
           public double? ZHDRGAIN{get;set;}
           public double? ZHIGHLIGHTCURATIONSCORE{get;set;}
           public double? ZLASTSHAREDDATE{get;set;}
           /// <summary>
           /// A NULL coordinate loads as null, not as a zero that would look like a real position.
           /// </summary>
           public double? ZLATITUDE{get;set;}
           public double? ZLONGITUDE{get;set;}
           public double? ZMODIFICATIONDATE{get;set;}
           public string ZMEDIAGROUPUUID{get;set;}
           public double? ZOVERALLAESTHETICSCORE{get;set;}
           public double? ZPROMOTIONSCORE{get;set;}
           public double? ZSORTTOKEN{get;set;}
           public string ZUNIFORMTYPEIDENTIFIER{get;set;}
           public string ZUUID{get;set;}
           public double? ZTRASHEDDATE{get;set;}
    }
}
