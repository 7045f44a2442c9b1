/*
 * Maps a link row joining two non-nullable numbers, with no primary key given to SqlSugar.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_27MEMORIESBEINGEXTENDEDCURATEDASSETS")]
public class Z_27MEMORIESBEINGEXTENDEDCURATEDASSETS
{
    public long Z_27EXTENDEDCURATEDASSETS { get; set; }
    public long Z_32MEMORIESBEINGEXTENDEDCURATEDASSETS { get; set; }
}
