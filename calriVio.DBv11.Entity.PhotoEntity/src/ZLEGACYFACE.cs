/*
 * Maps a ZLEGACYFACE row for SqlSugar. It holds a generated key, an identifier, the ZASSET and
 * Z27_ASSET pair, an album UUID string and a raw rectangle blob.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZLEGACYFACE")]
public class ZLEGACYFACE
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZIDENTIFIER { get; set; }
    public long? ZASSET { get; set; }
    public long? Z27_ASSET { get; set; }
    public string ZALBUMUUID { get; set; }
    public byte[] ZRELATIVERECTVALUE { get; set; }
}
