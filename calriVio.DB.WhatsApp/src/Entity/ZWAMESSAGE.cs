using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity
{
    /// <summary>
    /// One message of a chat session. ZMEDIAITEM points at its ZWAMEDIAITEM row (0 or null when it
    /// has none) and ZGROUPMEMBER at the sender's ZWAGROUPMEMBER row in group chats.
    /// </summary>
    [SugarTable("ZWAMESSAGE", "消息表")]
    public class ZWAMESSAGE
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键", IsPrimaryKey = true, IsIdentity = true)]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZCHILDMESSAGESDELIVEREDCOUNT", ColumnDescription = "子消息送达数")]
        public int? ZCHILDMESSAGESDELIVEREDCOUNT { get; set; }

        [SugarColumn(ColumnName = "ZCHILDMESSAGESPLAYEDCOUNT", ColumnDescription = "子消息播放数")]
        public int? ZCHILDMESSAGESPLAYEDCOUNT { get; set; }

        [SugarColumn(ColumnName = "ZCHILDMESSAGESREADCOUNT", ColumnDescription = "子消息已读数")]
        public int? ZCHILDMESSAGESREADCOUNT { get; set; }

        [SugarColumn(ColumnName = "ZDATAITEMVERSION", ColumnDescription = "数据项版本")]
        public int? ZDATAITEMVERSION { get; set; }

        [SugarColumn(ColumnName = "ZDOCID", ColumnDescription = "文档ID")]
        public int? ZDOCID { get; set; }

        [SugarColumn(ColumnName = "ZENCRETRYCOUNT", ColumnDescription = "加密重试次数")]
        public int? ZENCRETRYCOUNT { get; set; }

        [SugarColumn(ColumnName = "ZFILTEREDRECIPIENTCOUNT", ColumnDescription = "接收者数")]
        public int? ZFILTEREDRECIPIENTCOUNT { get; set; }

        [SugarColumn(ColumnName = "ZFLAGS", ColumnDescription = "标志位")]
        public int? ZFLAGS { get; set; }

        [SugarColumn(ColumnName = "ZGROUPEVENTTYPE", ColumnDescription = "群事件类型")]
        public int? ZGROUPEVENTTYPE { get; set; }

        [SugarColumn(ColumnName = "ZISFROMME", ColumnDescription = "是否自己发送")]
        public int? ZISFROMME { get; set; }

        [SugarColumn(ColumnName = "ZMESSAGEERRORSTATUS", ColumnDescription = "错误状态")]
        public int? ZMESSAGEERRORSTATUS { get; set; }

        [SugarColumn(ColumnName = "ZMESSAGESTATUS", ColumnDescription = "消息状态")]
        public int? ZMESSAGESTATUS { get; set; }

        [SugarColumn(ColumnName = "ZMESSAGETYPE", ColumnDescription = "消息类型")]
        public int? ZMESSAGETYPE { get; set; }

        [SugarColumn(ColumnName = "ZSORT", ColumnDescription = "排序")]
        public int? ZSORT { get; set; }

        [SugarColumn(ColumnName = "ZSPOTLIGHTSTATUS", ColumnDescription = "聚光灯状态")]
        public int? ZSPOTLIGHTSTATUS { get; set; }

        [SugarColumn(ColumnName = "ZSTARRED", ColumnDescription = "是否星标")]
        public int? ZSTARRED { get; set; }

        [SugarColumn(ColumnName = "ZCHATSESSION", ColumnDescription = "所属会话")]
        public int? ZCHATSESSION { get; set; }

        [SugarColumn(ColumnName = "ZGROUPMEMBER", ColumnDescription = "群成员")]
        public int? ZGROUPMEMBER { get; set; }

        [SugarColumn(ColumnName = "ZLASTSESSION", ColumnDescription = "最后会话")]
        public int? ZLASTSESSION { get; set; }

        [SugarColumn(ColumnName = "ZMEDIAITEM", ColumnDescription = "媒体项")]
        public int? ZMEDIAITEM { get; set; }

        [SugarColumn(ColumnName = "ZMESSAGEINFO", ColumnDescription = "消息信息")]
        public int? ZMESSAGEINFO { get; set; }

        [SugarColumn(ColumnName = "ZPARENTMESSAGE", ColumnDescription = "父消息")]
        public int? ZPARENTMESSAGE { get; set; }

        [SugarColumn(ColumnName = "ZMESSAGEDATE", ColumnDescription = "消息时间")]
        public double? ZMESSAGEDATE { get; set; }

        [SugarColumn(ColumnName = "ZSENTDATE", ColumnDescription = "发送时间")]
        public double? ZSENTDATE { get; set; }

        [SugarColumn(ColumnName = "ZFROMJID", ColumnDescription = "发送者JID")]
        public string ZFROMJID { get; set; }

        [SugarColumn(ColumnName = "ZMEDIASECTIONID", ColumnDescription = "媒体分组ID")]
        public string ZMEDIASECTIONID { get; set; }

        [SugarColumn(ColumnName = "ZPHASH", ColumnDescription = "参与者哈希")]
        public string ZPHASH { get; set; }

        [SugarColumn(ColumnName = "ZPUSHNAME", ColumnDescription = "推送名称")]
        public string ZPUSHNAME { get; set; }

        [SugarColumn(ColumnName = "ZSTANZAID", ColumnDescription = "消息ID")]
        public string ZSTANZAID { get; set; }

        [SugarColumn(ColumnName = "ZTEXT", ColumnDescription = "消息内容")]
        public string ZTEXT { get; set; }

        [SugarColumn(ColumnName = "ZTOJID", ColumnDescription = "接收者JID")]
        public string ZTOJID { get; set; }
    }
}
