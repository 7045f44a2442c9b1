using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity
{
    /// <summary>
    /// The attachment of one message (photo, video, audio, document, location or contact card);
    /// ZMESSAGE is the owning ZWAMESSAGE row.
    /// </summary>
    [SugarTable("ZWAMEDIAITEM", "媒体项表")]
    public class ZWAMEDIAITEM
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键", IsPrimaryKey = true, IsIdentity = true)]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZCLOUDSTATUS", ColumnDescription = "云状态")]
        public int? ZCLOUDSTATUS { get; set; }

        [SugarColumn(ColumnName = "ZFILESIZE", ColumnDescription = "文件大小")]
        public long? ZFILESIZE { get; set; }

        [SugarColumn(ColumnName = "ZMEDIAORIGIN", ColumnDescription = "媒体来源")]
        public int? ZMEDIAORIGIN { get; set; }

        [SugarColumn(ColumnName = "ZMOVIEDURATION", ColumnDescription = "时长")]
        public int? ZMOVIEDURATION { get; set; }

        [SugarColumn(ColumnName = "ZMESSAGE", ColumnDescription = "所属消息")]
        public int? ZMESSAGE { get; set; }

        [SugarColumn(ColumnName = "ZASPECTRATIO", ColumnDescription = "宽高比")]
        public float? ZASPECTRATIO { get; set; }

        [SugarColumn(ColumnName = "ZHACCURACY", ColumnDescription = "水平精度")]
        public float? ZHACCURACY { get; set; }

        [SugarColumn(ColumnName = "ZLATITUDE", ColumnDescription = "纬度")]
        public float? ZLATITUDE { get; set; }

        [SugarColumn(ColumnName = "ZLONGITUDE", ColumnDescription = "经度")]
        public float? ZLONGITUDE { get; set; }

        [SugarColumn(ColumnName = "ZMEDIAURLDATE", ColumnDescription = "媒体链接时间")]
        public double? ZMEDIAURLDATE { get; set; }

        [SugarColumn(ColumnName = "ZAUTHORNAME", ColumnDescription = "作者名称")]
        public string ZAUTHORNAME { get; set; }

        [SugarColumn(ColumnName = "ZCOLLECTIONNAME", ColumnDescription = "集合名称")]
        public string ZCOLLECTIONNAME { get; set; }

        [SugarColumn(ColumnName = "ZMEDIALOCALPATH", ColumnDescription = "本地路径")]
        public string ZMEDIALOCALPATH { get; set; }

        [SugarColumn(ColumnName = "ZMEDIAURL", ColumnDescription = "媒体链接")]
        public string ZMEDIAURL { get; set; }

        [SugarColumn(ColumnName = "ZTHUMBNAILLOCALPATH", ColumnDescription = "缩略图本地路径")]
        public string ZTHUMBNAILLOCALPATH { get; set; }

        [SugarColumn(ColumnName = "ZTITLE", ColumnDescription = "标题")]
        public string ZTITLE { get; set; }

        [SugarColumn(ColumnName = "ZVCARDNAME", ColumnDescription = "名片名称")]
        public string ZVCARDNAME { get; set; }

        [SugarColumn(ColumnName = "ZVCARDSTRING", ColumnDescription = "名片内容")]
        public string ZVCARDSTRING { get; set; }

        [SugarColumn(ColumnName = "ZXMPPTHUMBPATH", ColumnDescription = "XMPP缩略图路径")]
        public string ZXMPPTHUMBPATH { get; set; }

        [SugarColumn(ColumnName = "ZMEDIAKEY", ColumnDescription = "媒体密钥")]
        public byte[] ZMEDIAKEY { get; set; }

        [SugarColumn(ColumnName = "ZMETADATA", ColumnDescription = "元数据")]
        public byte[] ZMETADATA { get; set; }
    }
}
