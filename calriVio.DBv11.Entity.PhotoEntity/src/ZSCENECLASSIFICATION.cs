/*
 * Maps a ZSCENECLASSIFICATION row for SqlSugar, pairing a scene identifier and the
 * ZASSETATTRIBUTES number with a nullable double confidence.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZSCENECLASSIFICATION")]
public class ZSCENECLASSIFICATION
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZSCENEIDENTIFIER { get; set; }
    public long? ZASSETATTRIBUTES { get; set; }
    public double? ZCONFIDENCE { get; set; }
}
