/*
 * Maps one row of ZGENERICASSET to an object that SqlSugar reads and writes by matching property
 * names to columns, with only the key marked by attribute. Numeric state, flags and foreign keys
 * are nullable longs, while dates, coordinates and scores are nullable doubles. Text is kept as
 * strings and four blob columns as raw byte arrays, so NULL columns come back as null.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZGENERICASSET")]
public class ZGENERICASSET
{
    /// <summary>
    /// Z_PK is the primary key and is database-generated. SqlSugar omits it from inserts and uses
    /// it to locate the row on updates and deletes by entity.
    /// </summary>
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZAVALANCHEPICKTYPE { get; set; }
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
    public long? ZDEPTHSTATES { get; set; }
    public long? ZFACEAREAPOINTS { get; set; }
    public long? ZFAVORITE { get; set; }
    public long? ZGROUPINGSTATE { get; set; }
    public long? ZHASADJUSTMENTS { get; set; }
    /// <summary>
    /// Height and width are separate nullable columns, and no check here ties them to ZORIENTATION
    /// or to each other.
    /// </summary>
    public long? ZHEIGHT { get; set; }
    public long? ZHIDDEN { get; set; }
    public long? ZKIND { get; set; }
    public long? ZKINDSUBTYPE { get; set; }
    public long? ZLOCALRESOURCESSTATE { get; set; }
    public long? ZORIENTATION { get; set; }
    public long? ZPLAYBACKSTYLE { get; set; }
    public long? ZPLAYBACKVARIATION { get; set; }
    public long? ZSAVEDASSETTYPE { get; set; }
    public long? ZTHUMBNAILINDEX { get; set; }
    public long? ZTRASHEDSTATE { get; set; }
    public long? ZVIDEOCPDURATIONVALUE { get; set; }
    public long? ZVIDEOCPVISIBILITYSTATE { get; set; }
    public long? ZVISIBILITYSTATE { get; set; }
    public long? ZWIDTH { get; set; }
    public long? ZADDITIONALATTRIBUTES { get; set; }
    public long? ZCLOUDFEEDASSETSENTRY { get; set; }
    /// <summary>
    /// ZMASTER, ZMOMENT and ZSEARCHDATA hold numbers only. The class loads no related row and
    /// checks nothing about them, so any join is left to the query.
    /// </summary>
    public long? ZMASTER { get; set; }
    public long? ZMOMENT { get; set; }
    public long? ZSEARCHDATA { get; set; }
    public long? Z_FOK_CLOUDFEEDASSETSENTRY { get; set; }
    public long? Z_FOK_MOMENT { get; set; }
    public double? ZADDEDDATE { get; set; }
    public double? ZADJUSTMENTTIMESTAMP { get; set; }
    public double? ZCLOUDBATCHPUBLISHDATE { get; set; }
    public double? ZCLOUDLASTVIEWEDCOMMENTDATE { get; set; }
    public double? ZCLOUDSERVERPUBLISHDATE { get; set; }
    public double? ZCURATIONSCORE { get; set; }
    public double? ZDATECREATED { get; set; }
    public double? ZDURATION { get; set; }
    public double? ZFACEADJUSTMENTVERSION { get; set; }
    public double? ZLASTSHAREDDATE { get; set; }
    /// <summary>
    /// Latitude and longitude are separate nullable doubles. A NULL in the database reads back as
    /// null, not 0.0, which keeps a missing value distinct from a real zero coordinate. Nothing
    /// here keeps them consistent with the rows of Z_RT_GenericAsset_boundedByRect.
    /// </summary>
    public double? ZLATITUDE { get; set; }
    public double? ZLONGITUDE { get; set; }
    public double? ZMODIFICATIONDATE { get; set; }
    public double? ZSORTTOKEN { get; set; }
    public double? ZTRASHEDDATE { get; set; }
    public string ZAVALANCHEUUID { get; set; }
    public string ZCLOUDASSETGUID { get; set; }
    public string ZCLOUDBATCHID { get; set; }
    public string ZCLOUDCOLLECTIONGUID { get; set; }
    public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
    public string ZDIRECTORY { get; set; }
    public string ZFILENAME { get; set; }
    public string ZGROUPINGUUID { get; set; }
    public string ZMEDIAGROUPUUID { get; set; }
    public string ZORIGINALCOLORSPACE { get; set; }
    public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    public string ZUUID { get; set; }
    /// <summary>
    /// Location, URL and wallpaper data are raw bytes, and any decoding happens outside this class.
    /// </summary>
    public byte[]? ZLOCATIONDATA { get; set; }
    public byte[]? ZIMAGEURLDATA { get; set; }
    public byte[]? ZTHUMBNAILURLDATA { get; set; }
    public byte[]? ZWALLPAPEROPTIONSDATA { get; set; }
}
