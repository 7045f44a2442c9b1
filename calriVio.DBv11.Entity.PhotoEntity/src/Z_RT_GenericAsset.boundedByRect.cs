/*
 * Maps one bounding-box row holding a minimum and maximum for latitude and for longitude, each a
 * nullable double. SqlSugar treats Z_PK as a generated key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_RT_GenericAsset_boundedByRect")]
public class Z_RT_GenericAsset_boundedByRect
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public double? ZLATITUDE_MIN { get; set; }
    public double? ZLATITUDE_MAX { get; set; }
    public double? ZLONGITUDE_MIN { get; set; }
    public double? ZLONGITUDE_MAX { get; set; }
}
