/*
 * Maps a ZUNMANAGEDADJUSTMENT row for SqlSugar. It holds format and render-type numbers, the
 * ZASSETATTRIBUTES number, a timestamp as a raw double, and format, editor, fingerprint and UUID
 * strings.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZUNMANAGEDADJUSTMENT")]
public class ZUNMANAGEDADJUSTMENT
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZADJUSTMENTBASEIMAGEFORMAT { get; set; }
    public long? ZADJUSTMENTRENDERTYPES { get; set; }
    public long? ZASSETATTRIBUTES { get; set; }
    public double? ZADJUSTMENTTIMESTAMP { get; set; }
    public string ZADJUSTMENTFORMATIDENTIFIER { get; set; }
    public string ZADJUSTMENTFORMATVERSION { get; set; }
    public string ZEDITORLOCALIZEDNAME { get; set; }
    /// <summary>
    /// Both fingerprints are plain strings, and nothing here computes or compares them.
    /// </summary>
    public string ZOTHERADJUSTMENTSFINGERPRINT { get; set; }
    public string ZSIMILARTOORIGINALADJUSTMENTSFINGERPRINT { get; set; }
    public string ZUUID { get; set; }
}
