/*
 * Maps one ZMEMORY row for SqlSugar. Counters and flags are nullable longs, dates and score are
 * nullable doubles, and five blob columns are kept as raw bytes that this class never parses.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZMEMORY")]
public class ZMEMORY
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZCATEGORY { get; set; }
    public long? ZCLOUDLOCALSTATE { get; set; }
    public long? ZFAVORITE { get; set; }
    public long? ZNOTIFICATIONSTATE { get; set; }
    /// <summary>
    /// Each pending counter sits beside its committed counterpart for play, share and view. The
    /// class does not add one into the other, so both keep whatever was last written.
    /// </summary>
    public long? ZPENDING { get; set; }
    public long? ZPENDINGPLAYCOUNT { get; set; }
    public long? ZPENDINGSHARECOUNT { get; set; }
    public long? ZPENDINGVIEWCOUNT { get; set; }
    public long? ZPHOTOSGRAPHVERSION { get; set; }
    public long? ZPLAYCOUNT { get; set; }
    public long? ZREJECTED { get; set; }
    public long? ZSHARECOUNT { get; set; }
    public long? ZSUBCATEGORY { get; set; }
    public long? ZUSERCREATED { get; set; }
    public long? ZVIEWCOUNT { get; set; }
    /// <summary>
    /// ZKEYASSET and Z27_KEYASSET are a pair that the class does not keep in step.
    /// </summary>
    public long? ZKEYASSET { get; set; }
    public long? Z27_KEYASSET { get; set; }
    public double? ZCREATIONDATE { get; set; }
    public double? ZLASTMOVIEPLAYEDDATE { get; set; }
    public double? ZLASTVIEWEDDATE { get; set; }
    public double? ZSCORE { get; set; }
    public string ZSUBTITLE { get; set; }
    public string ZTITLE { get; set; }
    public string ZUUID { get; set; }
    public byte[]? ZMOVIEASSETSTATE { get; set; }
    public byte[]? ZASSETLISTPREDICATE { get; set; }
    public byte[]? ZBLACKLISTEDFEATURE { get; set; }
    public byte[]? ZMOVIEDATA { get; set; }
    public byte[]? ZPHOTOSGRAPHDATA { get; set; }
}
