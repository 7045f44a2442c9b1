using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity
{
    /// <summary>
    /// One member of a group chat session (ZCHATSESSION).
    /// </summary>
    [SugarTable("ZWAGROUPMEMBER", "群成员表")]
    public class ZWAGROUPMEMBER
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键", IsPrimaryKey = true, IsIdentity = true)]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZCONTACTABID", ColumnDescription = "通讯录ID")]
        public int? ZCONTACTABID { get; set; }

        [SugarColumn(ColumnName = "ZISACTIVE", ColumnDescription = "是否活跃")]
        public int? ZISACTIVE { get; set; }

        [SugarColumn(ColumnName = "ZISADMIN", ColumnDescription = "是否管理员")]
        public int? ZISADMIN { get; set; }

        [SugarColumn(ColumnName = "ZCHATSESSION", ColumnDescription = "所属会话")]
        public int? ZCHATSESSION { get; set; }

        [SugarColumn(ColumnName = "ZCONTACTNAME", ColumnDescription = "联系人名称")]
        public string ZCONTACTNAME { get; set; }

        [SugarColumn(ColumnName = "ZMEMBERJID", ColumnDescription = "成员JID")]
        public string ZMEMBERJID { get; set; }
    }
}
