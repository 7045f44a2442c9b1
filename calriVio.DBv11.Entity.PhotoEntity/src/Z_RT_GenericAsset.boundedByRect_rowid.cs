/*
 * Maps a row id to the nullable number of the node holding it, with rowid as the generated key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_RT_GenericAsset_boundedByRect_rowid")]
public class Z_RT_GenericAsset_boundedByRect_rowid
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long rowid { get; set; }
    public long? nodeno { get; set; }
}
