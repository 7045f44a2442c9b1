using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity
{
    /// <summary>
    /// One chat (a contact or a group) of ChatStorage.sqlite. ZLASTMESSAGE, ZGROUPINFO and
    /// ZMESSAGECOUNTER are kept in step with the session's messages by iOSWhatsAppDb.
    /// </summary>
    [SugarTable("ZWACHATSESSION", "会话表")]
    public class ZWACHATSESSION
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键", IsPrimaryKey = true, IsIdentity = true)]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZARCHIVED", ColumnDescription = "是否归档")]
        public int? ZARCHIVED { get; set; }

        [SugarColumn(ColumnName = "ZCONTACTABID", ColumnDescription = "通讯录ID")]
        public int? ZCONTACTABID { get; set; }

        [SugarColumn(ColumnName = "ZFLAGS", ColumnDescription = "标志位")]
        public int? ZFLAGS { get; set; }

        [SugarColumn(ColumnName = "ZHIDDEN", ColumnDescription = "是否隐藏")]
        public int? ZHIDDEN { get; set; }

        [SugarColumn(ColumnName = "ZIDENTITYVERIFICATIONEPOCH", ColumnDescription = "身份验证周期")]
        public int? ZIDENTITYVERIFICATIONEPOCH { get; set; }

        [SugarColumn(ColumnName = "ZIDENTITYVERIFICATIONSTATE", ColumnDescription = "身份验证状态")]
        public int? ZIDENTITYVERIFICATIONSTATE { get; set; }

        [SugarColumn(ColumnName = "ZMESSAGECOUNTER", ColumnDescription = "消息计数")]
        public int? ZMESSAGECOUNTER { get; set; }

        [SugarColumn(ColumnName = "ZREMOVED", ColumnDescription = "是否删除")]
        public int? ZREMOVED { get; set; }

        [SugarColumn(ColumnName = "ZSESSIONTYPE", ColumnDescription = "会话类型")]
        public int? ZSESSIONTYPE { get; set; }

        [SugarColumn(ColumnName = "ZSPOTLIGHTSTATUS", ColumnDescription = "聚光灯状态")]
        public int? ZSPOTLIGHTSTATUS { get; set; }

        [SugarColumn(ColumnName = "ZUNREADCOUNT", ColumnDescription = "未读数")]
        public int? ZUNREADCOUNT { get; set; }

        [SugarColumn(ColumnName = "ZGROUPINFO", ColumnDescription = "群信息")]
        public int? ZGROUPINFO { get; set; }

        [SugarColumn(ColumnName = "ZLASTMESSAGE", ColumnDescription = "最后一条消息")]
        public int? ZLASTMESSAGE { get; set; }

        [SugarColumn(ColumnName = "ZPROPERTIES", ColumnDescription = "属性")]
        public int? ZPROPERTIES { get; set; }

        [SugarColumn(ColumnName = "ZLASTMESSAGEDATE", ColumnDescription = "最后消息时间")]
        public double? ZLASTMESSAGEDATE { get; set; }

        [SugarColumn(ColumnName = "ZLOCATIONSHARINGENDDATE", ColumnDescription = "位置共享结束时间")]
        public double? ZLOCATIONSHARINGENDDATE { get; set; }

        [SugarColumn(ColumnName = "ZCONTACTIDENTIFIER", ColumnDescription = "联系人标识")]
        public string ZCONTACTIDENTIFIER { get; set; }

        [SugarColumn(ColumnName = "ZCONTACTJID", ColumnDescription = "联系人JID")]
        public string ZCONTACTJID { get; set; }

        [SugarColumn(ColumnName = "ZETAG", ColumnDescription = "标签")]
        public string ZETAG { get; set; }

        [SugarColumn(ColumnName = "ZLASTMESSAGETEXT", ColumnDescription = "最后消息内容")]
        public string ZLASTMESSAGETEXT { get; set; }

        [SugarColumn(ColumnName = "ZPARTNERNAME", ColumnDescription = "会话名称")]
        public string ZPARTNERNAME { get; set; }

        [SugarColumn(ColumnName = "ZSAVEDINPUT", ColumnDescription = "草稿")]
        public string ZSAVEDINPUT { get; set; }
    }
}
