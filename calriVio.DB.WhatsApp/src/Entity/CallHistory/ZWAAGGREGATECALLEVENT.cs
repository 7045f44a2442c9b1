/*
 * Maps one row of the ZWAAGGREGATECALLEVENT table through SqlSugar's SugarTable and SugarColumn
 * attributes, with each column held as a plain property that has no logic or conversion of its
 * own.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity.CallHistory
{
    [SugarTable("ZWAAGGREGATECALLEVENT", "聚合通话事件表")]
    public class ZWAAGGREGATECALLEVENT
    {
        /// <summary>
        /// ZWAAGGREGATECALLEVENT
        /// </summary>
        public ZWAAGGREGATECALLEVENT() { }

        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键")]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        /// <summary>
        /// ZINCOMING, ZMISSED and ZVIDEO are nullable ints rather than bools, so each caller must
        /// decide which values count as true and how to treat null.
        /// </summary>
        [SugarColumn(ColumnName = "ZINCOMING", ColumnDescription = "是否来电")]
        public int? ZINCOMING { get; set; }

        [SugarColumn(ColumnName = "ZMISSED", ColumnDescription = "是否未接")]
        public int? ZMISSED { get; set; }

        [SugarColumn(ColumnName = "ZVIDEO", ColumnDescription = "是否为视频通话")]
        public int? ZVIDEO { get; set; }

        [SugarColumn(ColumnName = "ZFIRSTDATE", ColumnDescription = "第一次通话时间")]
        public double? ZFIRSTDATE { get; set; }
    }
}
