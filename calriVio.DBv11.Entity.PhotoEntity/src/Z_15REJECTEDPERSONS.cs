/*
 * Maps one link row of two non-nullable numbers, with no key declared.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_15REJECTEDPERSONS")]
public class Z_15REJECTEDPERSONS
{
    public long Z_15REJECTEDFACES { get; set; }
    public long Z_35REJECTEDPERSONS { get; set; }
}
