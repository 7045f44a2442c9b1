/*
 * Maps one link row of two non-nullable longs, and SqlSugar gets no key for this table.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_27MEMORIESBEINGMOVIECURATEDASSETS")]
public class Z_27MEMORIESBEINGMOVIECURATEDASSETS
{
    public long Z_27MOVIECURATEDASSETS { get; set; }
    public long Z_32MEMORIESBEINGMOVIECURATEDASSETS { get; set; }
}
