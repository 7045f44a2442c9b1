/*
 * Maps a ZSEARCHDATA row for SqlSugar. It holds a generated key, a ZVALID number, the ZASSET and
 * Z27_ASSET pair and ZDATA as raw bytes.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZSEARCHDATA")]
public class ZSEARCHDATA
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZVALID { get; set; }
    public long? ZASSET { get; set; }
    public long? Z27_ASSET { get; set; }
    public byte[]? ZDATA { get; set; }
}
