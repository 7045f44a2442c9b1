/*
 * Maps one link row of two required numbers, with no property marked as primary key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_27MEMORIESBEINGCURATEDASSETS")]
public class Z_27MEMORIESBEINGCURATEDASSETS
{
    public long Z_27CURATEDASSETS { get; set; }
    public long Z_32MEMORIESBEINGCURATEDASSETS { get; set; }
}
