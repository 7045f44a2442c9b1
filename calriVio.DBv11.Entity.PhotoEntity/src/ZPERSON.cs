/*
 * Maps one ZPERSON row for SqlSugar. Type and count columns are nullable longs, name and
 * identifier text are strings, and the contact matching data is a raw blob.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("ZPERSON")]
public class ZPERSON
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public long Z_PK { get; set; }
    public long? Z_ENT { get; set; }
    public long? Z_OPT { get; set; }
    public long? ZCLOUDLOCALSTATE { get; set; }
    public long? ZCLOUDVERIFIEDTYPE { get; set; }
    public long? ZFACECOUNT { get; set; }
    public long? ZINPERSONNAMINGMODEL { get; set; }
    public long? ZKEYFACEPICKSOURCE { get; set; }
    public long? ZMANUALORDER { get; set; }
    public long? ZTYPE { get; set; }
    public long? ZVERIFIEDTYPE { get; set; }
    /// <summary>
    /// ZASSOCIATEDFACEGROUP, ZKEYFACE and ZMERGETARGETPERSON hold numbers only, and no related row
    /// is loaded or checked.
    /// </summary>
    public long? ZASSOCIATEDFACEGROUP { get; set; }
    public long? ZKEYFACE { get; set; }
    public long? ZMERGETARGETPERSON { get; set; }
    public string ZDISPLAYNAME { get; set; }
    public string ZFULLNAME { get; set; }
    public string ZPERSONUUID { get; set; }
    public string ZPERSONURI { get; set; }
    public byte[]? ZCONTACTMATCHINGDICTIONARY { get; set; }
}
