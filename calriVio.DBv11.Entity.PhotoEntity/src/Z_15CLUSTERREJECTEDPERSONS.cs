/*
 * Maps one link row of two required numbers, with no property marked as a key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_15CLUSTERREJECTEDPERSONS")]
public class Z_15CLUSTERREJECTEDPERSONS
{
    public long Z_15CLUSTERREJECTEDFACES { get; set; }
    public long Z_35CLUSTERREJECTEDPERSONS { get; set; }
}
