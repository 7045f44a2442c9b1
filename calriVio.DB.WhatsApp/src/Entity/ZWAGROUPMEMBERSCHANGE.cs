using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity
{
    /// <summary>
    /// A change of a group's members; ZMEMBERJIDS holds the member JIDs of the change in one
    /// string.
    /// </summary>
    [SugarTable("ZWAGROUPMEMBERSCHANGE", "群成员变更表")]
    public class ZWAGROUPMEMBERSCHANGE
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键", IsPrimaryKey = true, IsIdentity = true)]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZCHANGETYPE", ColumnDescription = "变更类型")]
        public int? ZCHANGETYPE { get; set; }

        [SugarColumn(ColumnName = "ZCHANGEDATE", ColumnDescription = "变更时间")]
        public double? ZCHANGEDATE { get; set; }

        [SugarColumn(ColumnName = "ZGROUPJID", ColumnDescription = "群JID")]
        public string ZGROUPJID { get; set; }

        [SugarColumn(ColumnName = "ZMEMBERJIDS", ColumnDescription = "成员JID列表")]
        public string ZMEMBERJIDS { get; set; }

        [SugarColumn(ColumnName = "ZPHASHBEFORECHANGE", ColumnDescription = "变更前哈希")]
        public string ZPHASHBEFORECHANGE { get; set; }
    }
}
