/*
 * Maps a link row pairing Z_1ASSETATTRIBUTES with Z_30KEYWORDS, with no key declared.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_1KEYWORDS")]
public class Z_1KEYWORDS
{
    public long Z_1ASSETATTRIBUTES { get; set; }
    public long Z_30KEYWORDS { get; set; }
}
