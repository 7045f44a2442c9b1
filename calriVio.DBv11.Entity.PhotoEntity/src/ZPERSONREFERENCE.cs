/*
 * Maps a ZPERSONREFERENCE row for SqlSugar. It holds a generated key, the ZASSETATTRIBUTES and
 * ZPERSON numbers, a UUID string and ZPERSONDATA as raw bytes.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZPERSONREFERENCE")]
public class ZPERSONREFERENCE
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZASSETATTRIBUTES { get; set; }
    public long? ZPERSON { get; set; }
    public string ZPERSONUUID { get; set; }
    public byte[]? ZPERSONDATA { get; set; }
}
