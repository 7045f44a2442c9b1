/*
 * Maps one row of ZWACDCALLEVENTPARTICIPANT through SqlSugar attributes as plain properties, with
 * no reference to the call-event class other than the integer columns below.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity.CallHistory
{
    [SugarTable("ZWACDCALLEVENTPARTICIPANT", "通话事件参与者表")]
    public class ZWACDCALLEVENTPARTICIPANT
    {
        /// <summary>
        /// ZWACDCALLEVENTPARTICIPANT
        /// </summary>
        public ZWACDCALLEVENTPARTICIPANT() { }

        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键")]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZOUTCOME", ColumnDescription = "呼叫结果")]
        public int? ZOUTCOME { get; set; }

        /// <summary>
        /// These are nullable ints with no navigation property, so a query that matches
        /// participants to events has to compare the values itself and deal with rows where they
        /// are null.
        /// </summary>
        [SugarColumn(ColumnName = "Z1PARTICIPANTS", ColumnDescription = "参与者ID")]
        public int? Z1PARTICIPANTS { get; set; }

        [SugarColumn(ColumnName = "Z_FOK_1PARTICIPANTS", ColumnDescription = "外键参与者")]
        public int? Z_FOK_1PARTICIPANTS { get; set; }

        [SugarColumn(ColumnName = "ZJIDSTRING", ColumnDescription = "JID字符串")]
        public string ZJIDSTRING { get; set; }
    }
}
