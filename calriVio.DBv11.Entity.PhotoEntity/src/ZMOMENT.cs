/*
 * Maps one ZMOMENT row for SqlSugar. Counts, location flags, list links and dates are mirrored as
 * nullable numbers, and the two location blobs as raw bytes.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZMOMENT")]
public class ZMOMENT
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    /// <summary>
    /// The cached photo and video counts are stored, not derived, and no check here relates them to
    /// ZCACHEDCOUNT.
    /// </summary>
    public long? ZCACHEDCOUNT { get; set; }
    public long? ZCACHEDPHOTOSCOUNT { get; set; }
    public long? ZCACHEDVIDEOSCOUNT { get; set; }
    public long? ZGENERATIONTYPE { get; set; }
    public long? ZREVERSELOCATIONDATACONTAINSLOCATION { get; set; }
    public long? ZREVERSELOCATIONDATAISVALID { get; set; }
    public long? ZTRASHEDSTATE { get; set; }
    public long? ZUSEDLOCATIONSOFINTEREST { get; set; }
    /// <summary>
    /// The list links come with Z_FOK_ partners, which are plain nullable longs that the class does
    /// not fill in.
    /// </summary>
    public long? ZMEGAMOMENTLIST { get; set; }
    public long? ZYEARMOMENTLIST { get; set; }
    public long? Z_FOK_MEGAMOMENTLIST { get; set; }
    public long? Z_FOK_YEARMOMENTLIST { get; set; }
    public double? ZENDDATE { get; set; }
    public double? ZMODIFICATIONDATE { get; set; }
    public double? ZREPRESENTATIVEDATE { get; set; }
    public double? ZSTARTDATE { get; set; }
    public string ZTITLE { get; set; }
    public string ZTITLE2 { get; set; }
    public string ZTITLE3 { get; set; }
    public string ZUUID { get; set; }
    public byte[]? ZAPPROXIMATELOCATIONDATA { get; set; }
    public byte[]? ZREVERSELOCATIONDATA { get; set; }
}
