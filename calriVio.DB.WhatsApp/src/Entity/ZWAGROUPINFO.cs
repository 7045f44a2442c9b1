using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity
{
    /// <summary>
    /// The group details of a group chat session (ZCHATSESSION).
    /// </summary>
    [SugarTable("ZWAGROUPINFO", "群信息表")]
    public class ZWAGROUPINFO
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键", IsPrimaryKey = true, IsIdentity = true)]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZSTATE", ColumnDescription = "状态")]
        public int? ZSTATE { get; set; }

        [SugarColumn(ColumnName = "ZCHATSESSION", ColumnDescription = "所属会话")]
        public int? ZCHATSESSION { get; set; }

        [SugarColumn(ColumnName = "ZLASTMESSAGEOWNER", ColumnDescription = "最后消息所有者")]
        public int? ZLASTMESSAGEOWNER { get; set; }

        [SugarColumn(ColumnName = "ZCREATIONDATE", ColumnDescription = "创建时间")]
        public double? ZCREATIONDATE { get; set; }

        [SugarColumn(ColumnName = "ZSUBJECTTIMESTAMP", ColumnDescription = "主题时间")]
        public double? ZSUBJECTTIMESTAMP { get; set; }

        [SugarColumn(ColumnName = "ZCREATORJID", ColumnDescription = "创建者JID")]
        public string ZCREATORJID { get; set; }

        [SugarColumn(ColumnName = "ZOWNERJID", ColumnDescription = "所有者JID")]
        public string ZOWNERJID { get; set; }

        [SugarColumn(ColumnName = "ZPICTUREID", ColumnDescription = "头像ID")]
        public string ZPICTUREID { get; set; }

        [SugarColumn(ColumnName = "ZPICTUREPATH", ColumnDescription = "头像路径")]
        public string ZPICTUREPATH { get; set; }

        [SugarColumn(ColumnName = "ZSOURCEJID", ColumnDescription = "来源JID")]
        public string ZSOURCEJID { get; set; }

        [SugarColumn(ColumnName = "ZSUBJECTOWNERJID", ColumnDescription = "主题所有者JID")]
        public string ZSUBJECTOWNERJID { get; set; }
    }
}
