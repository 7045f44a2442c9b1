/*
 * Maps one row of ZWACDCALLEVENT through SqlSugar attributes; every column except Z_PK has a
 * nullable type, so a column with no value can be held as null.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity.CallHistory
{
    [SugarTable("ZWACDCALLEVENT", "通话事件表")]
    public class ZWACDCALLEVENT
    {
        /// <summary>
        /// ZWACDCALLEVENT
        /// </summary>
        public ZWACDCALLEVENT() { }

        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键")]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZBYTESRECEIVED", ColumnDescription = "接收字节数")]
        public int? ZBYTESRECEIVED { get; set; }

        [SugarColumn(ColumnName = "ZBYTESSENT", ColumnDescription = "发送字节数")]
        public int? ZBYTESSENT { get; set; }

        [SugarColumn(ColumnName = "ZOUTCOME", ColumnDescription = "呼叫结果")]
        public int? ZOUTCOME { get; set; }

        /// <summary>
        /// Z1CALLEVENTS and Z_FOK_1CALLEVENTS are bare nullable ints with no navigation property,
        /// so the caller's own query must join an event to any other table.
        /// </summary>
        [SugarColumn(ColumnName = "Z1CALLEVENTS", ColumnDescription = "通话事件计数")]
        public int? Z1CALLEVENTS { get; set; }

        [SugarColumn(ColumnName = "Z_FOK_1CALLEVENTS", ColumnDescription = "外键通话事件")]
        public int? Z_FOK_1CALLEVENTS { get; set; }

        [SugarColumn(ColumnName = "ZDATE", ColumnDescription = "通话日期")]
        public double? ZDATE { get; set; }

        /// <summary>
        /// ZDURATION is a float while ZDATE is a double, and this class converts neither, so
        /// callers do any adding or formatting themselves.
        /// </summary>
        [SugarColumn(ColumnName = "ZDURATION", ColumnDescription = "通话时长(秒)")]
        public float? ZDURATION { get; set; }

        [SugarColumn(ColumnName = "ZGROUPJIDSTRING", ColumnDescription = "群组JID字符串")]
        public string ZGROUPJIDSTRING { get; set; }
    }
}
