using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity
{
    /// <summary>
    /// A data item (such as a link preview) that belongs to one message (ZMESSAGE).
    /// </summary>
    [SugarTable("ZWAMESSAGEDATAITEM", "消息数据项表")]
    public class ZWAMESSAGEDATAITEM
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键", IsPrimaryKey = true, IsIdentity = true)]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "ZMESSAGE", ColumnDescription = "所属消息")]
        public int? ZMESSAGE { get; set; }
    }
}
