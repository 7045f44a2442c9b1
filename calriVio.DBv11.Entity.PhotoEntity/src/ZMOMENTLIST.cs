/*
 * Maps one ZMOMENTLIST row for SqlSugar. It holds a generated key, level, sort and validity
 * numbers, start, end and representative dates as raw doubles, three title strings and a raw
 * location blob.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZMOMENTLIST")]
public class ZMOMENTLIST
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZGENERATIONTYPE { get; set; }
    public long? ZGRANULARITYLEVEL { get; set; }
    public long? ZREVERSELOCATIONDATACONTAINSLOCATION { get; set; }
    public long? ZREVERSELOCATIONDATAISVALID { get; set; }
    /// <summary>
    /// ZSORTINDEX is only stored, and ordering lists by it is left to the query.
    /// </summary>
    public long? ZSORTINDEX { get; set; }
    public long? ZTRASHEDSTATE { get; set; }
    public double? ZENDDATE { get; set; }
    public double? ZREPRESENTATIVEDATE { get; set; }
    public double? ZSTARTDATE { get; set; }
    public string ZTITLE { get; set; }
    public string ZTITLE2 { get; set; }
    public string ZTITLE3 { get; set; }
    public string ZUUID { get; set; }
    public byte[]? ZREVERSELOCATIONDATA { get; set; }
}
