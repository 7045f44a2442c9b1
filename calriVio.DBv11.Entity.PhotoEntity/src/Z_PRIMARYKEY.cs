/*
 * Maps rows of a required Z_ENT, a Z_NAME string, and nullable Z_SUPER and Z_MAX numbers, with no
 * key declared.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_PRIMARYKEY")]
public class Z_PRIMARYKEY
{
    public long Z_ENT { get; set; }
    public string Z_NAME { get; set; }
    public long? Z_SUPER { get; set; }
    public long? Z_MAX { get; set; }
}
