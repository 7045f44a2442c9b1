/*
 * Maps one link row joining two non-nullable numbers, and SqlSugar is told of no primary key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_15REJECTEDPERSONSNEEDINGFACECROPS")]
public class Z_15REJECTEDPERSONSNEEDINGFACECROPS
{
    public long Z_15REJECTEDFACESNEEDINGFACECROPS { get; set; }
    public long Z_35REJECTEDPERSONSNEEDINGFACECROPS { get; set; }
}
