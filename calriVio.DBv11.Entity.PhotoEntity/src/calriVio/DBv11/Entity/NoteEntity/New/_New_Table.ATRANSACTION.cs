/*
 * Maps one ATRANSACTION row for SqlSugar. It holds a timestamp as a raw double, the author,
 * bundle, context and process strings, and ZQUERYGEN as raw bytes that this class never parses.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.NoteEntity.New;
[SugarTable("ATRANSACTION")]
public class ATRANSACTION
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public double? ZTIMESTAMP { get; set; }
    public string ZAUTHOR { get; set; }
    public string ZBUNDLEID { get; set; }
    public string ZCONTEXTNAME { get; set; }
    public string ZPROCESSID { get; set; }
    public byte[]? ZQUERYGEN { get; set; }
}
