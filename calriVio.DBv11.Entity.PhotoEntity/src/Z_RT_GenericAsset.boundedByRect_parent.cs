/*
 * Maps a node number to its nullable parent node number, with nodeno as the generated key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_RT_GenericAsset_boundedByRect_parent")]
public class Z_RT_GenericAsset_boundedByRect_parent
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long nodeno { get; set; }
    public long? parentnode { get; set; }
}
