/*
 * Maps one row of the ZGENERICALBUM table to a plain object for SqlSugar. Only the key carries a
 * column attribute, so every other property is matched to the column with the same name. Counts,
 * flags and foreign keys are nullable longs, dates are nullable doubles and the two blob columns
 * stay raw bytes, so a database NULL reads back as null rather than zero.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZGENERICALBUM")]
public class ZGENERICALBUM
{
    /// <summary>
    /// SqlSugar treats Z_PK as the primary key and as database-generated. Inserts leave it out and
    /// the database assigns it, and updates and deletes by entity find their row through this
    /// value.
    /// </summary>
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    /// <summary>
    /// The three cached counts are stored values, not derived ones. Nothing in this class
    /// recomputes them from linked rows, so they stay as written until other code changes them.
    /// </summary>
    public long? ZCACHEDCOUNT { get; set; }
    public long? ZCACHEDPHOTOSCOUNT { get; set; }
    public long? ZCACHEDVIDEOSCOUNT { get; set; }
    /// <summary>
    /// Dates are raw doubles with no DateTime conversion, so any turning into calendar time happens
    /// outside this class.
    /// </summary>
    public double? ZENDDATE { get; set; }
    public double? ZSTARTDATE { get; set; }
    public double? ZTRASHEDDATE { get; set; }
    public long? ZCLOUDLOCALSTATE { get; set; }
    public long? ZCUSTOMSORTASCENDING { get; set; }
    public long? ZCUSTOMSORTKEY { get; set; }
    public long? ZISPINNED { get; set; }
    public long? ZKIND { get; set; }
    public long? ZPENDINGITEMSCOUNT { get; set; }
    public long? ZPENDINGITEMSTYPE { get; set; }
    public long? ZSYNCEVENTORDERKEY { get; set; }
    public long? ZTRASHEDSTATE { get; set; }
    public string ZCLOUDGUID { get; set; }
    public string ZIMPORTSESSIONID { get; set; }
    public string ZTITLE { get; set; }
    public string ZUUID { get; set; }
    /// <summary>
    /// Each key-asset column comes with a Z27_ partner: custom, plain, secondary and tertiary. The
    /// class keeps no link between the two, so setting one leaves the other unchanged.
    /// </summary>
    public long? ZCUSTOMKEYASSET { get; set; }
    public long? Z27_CUSTOMKEYASSET { get; set; }
    public long? ZKEYASSET { get; set; }
    public long? Z27_KEYASSET { get; set; }
    public long? ZPARENTFOLDER { get; set; }
    public long? ZSECONDARYKEYASSET { get; set; }
    public long? Z27_SECONDARYKEYASSET { get; set; }
    public long? ZTERTIARYKEYASSET { get; set; }
    public long? Z27_TERTIARYKEYASSET { get; set; }
    public long? ZCLOUDALBUMSUBTYPE { get; set; }
    public long? ZCLOUDMULTIPLECONTRIBUTORSENABLED { get; set; }
    public long? ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL { get; set; }
    public long? ZCLOUDNOTIFICATIONSENABLED { get; set; }
    public long? ZCLOUDOWNEREMAILKEY { get; set; }
    public long? ZCLOUDOWNERISWHITELISTED { get; set; }
    public long? ZCLOUDPUBLICURLENABLED { get; set; }
    public long? ZCLOUDPUBLICURLENABLEDLOCAL { get; set; }
    public long? ZCLOUDRELATIONSHIPSTATE { get; set; }
    public long? ZCLOUDRELATIONSHIPSTATELOCAL { get; set; }
    public long? ZHASUNSEENCONTENT { get; set; }
    public long? ZISOWNED { get; set; }
    public long? ZUNSEENASSETSCOUNT { get; set; }
    public long? ZKEYASSETFACEIDENTIFIER { get; set; }
    public long? ZKEYASSETFACETHUMBNAILINDEX { get; set; }
    public long? ZWALLPAPERALBUMTYPE { get; set; }
    public long? Z_FOK_PARENTFOLDER { get; set; }
    public double? ZCLOUDCREATIONDATE { get; set; }
    public double? ZCLOUDLASTCONTRIBUTIONDATE { get; set; }
    public double? ZCLOUDLASTINTERESTINGCHANGEDATE { get; set; }
    public double? ZCLOUDSUBSCRIPTIONDATE { get; set; }
    public string ZCLOUDOWNERFIRSTNAME { get; set; }
    public string ZCLOUDOWNERFULLNAME { get; set; }
    public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
    public string ZCLOUDOWNERLASTNAME { get; set; }
    public string ZCLOUDPERSONID { get; set; }
    public string ZPUBLICURL { get; set; }
    public string ZCUSTOMQUERYTYPE { get; set; }
    /// <summary>
    /// Both blobs are held as raw byte arrays and never parsed here.
    /// </summary>
    public byte[]? ZCLOUDMETADATA { get; set; }
    public byte[]? ZCUSTOMQUERYPARAMETERS { get; set; }
}
