/*
 * Maps a ZKEYWORD row, made of a generated key plus a nullable title, for SqlSugar to read and
 * write.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZKEYWORD")]
public class ZKEYWORD
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public string ZTITLE { get; set; }
}
