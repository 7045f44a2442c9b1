/*
 * Maps a ZSIDECARFILE row for SqlSugar. It holds size, index and state numbers, the ZASSET and
 * Z27_ASSET pair, capture and modification dates as raw doubles, and the current and original file
 * names with a type identifier.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZSIDECARFILE")]
public class ZSIDECARFILE
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZCOMPRESSEDSIZE { get; set; }
    public long? ZINDEX { get; set; }
    public long? ZPTPTRASHEDSTATE { get; set; }
    public long? ZASSET { get; set; }
    public long? Z27_ASSET { get; set; }
    public double? ZCAPTUREDATE { get; set; }
    public double? ZMODIFICATIONDATE { get; set; }
    public string ZFILENAME { get; set; }
    public string ZORIGINALFILENAME { get; set; }
    public string ZUNIFORMTYPEIDENTIFIER { get; set; }
}
