/*
 * Maps a link row of two required numbers, neither of them marked as a key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_27MEMORIESBEINGREPRESENTATIVEASSETS")]
public class Z_27MEMORIESBEINGREPRESENTATIVEASSETS
{
    public long Z_27REPRESENTATIVEASSETS { get; set; }
    public long Z_32MEMORIESBEINGREPRESENTATIVEASSETS { get; set; }
}
