/*
 * Maps a node row of the spatial index, made of a generated node number and its data as raw bytes.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_RT_GenericAsset_boundedByRect_node")]
public class Z_RT_GenericAsset_boundedByRect_node
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long nodeno { get; set; }
    public byte[]? data { get; set; }
}
