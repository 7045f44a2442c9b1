/*
 * Maps a single raw content blob, with no key column at all.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_MODELCACHE")]
public class Z_MODELCACHE
{
    public byte[]? Z_CONTENT { get; set; }
}
