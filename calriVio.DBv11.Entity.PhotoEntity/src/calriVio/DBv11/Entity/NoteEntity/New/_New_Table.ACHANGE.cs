/*
 * Maps one ACHANGE row of the notes database for SqlSugar. Change type, entity, entity key and
 * transaction id are nullable longs, and ZCOLUMNS is kept as raw bytes.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.NoteEntity.New;
[SugarTable("ACHANGE")]
public class ACHANGE
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZCHANGETYPE { get; set; }
    public long? ZENTITY { get; set; }
    public long? ZENTITYPK { get; set; }
    public long? ZTRANSACTIONID { get; set; }
    public byte[]? ZCOLUMNS { get; set; }
}
