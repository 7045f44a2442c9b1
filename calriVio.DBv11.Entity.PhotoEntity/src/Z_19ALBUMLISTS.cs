/*
 * Maps a link row of two required numbers plus an optional Z_FOK_19ALBUMS, with no key declared.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_19ALBUMLISTS")]
public class Z_19ALBUMLISTS
{
    public long Z_19ALBUMS { get; set; }
    public long Z_3ALBUMLISTS { get; set; }
    public long? Z_FOK_19ALBUMS { get; set; }
}
