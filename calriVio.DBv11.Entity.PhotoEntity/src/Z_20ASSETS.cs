/*
 * Maps a link row of two required numbers and an optional Z_FOK_27ASSETS, with no declared key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_20ASSETS")]
public class Z_20ASSETS
{
    public long Z_20ALBUMS { get; set; }
    public long Z_27ASSETS { get; set; }
    public long? Z_FOK_27ASSETS { get; set; }
}
