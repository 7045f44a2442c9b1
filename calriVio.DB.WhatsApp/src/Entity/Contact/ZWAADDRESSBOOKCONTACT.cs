/*
 * Maps one row of ZWAADDRESSBOOKCONTACT through SqlSugar attributes, holding names, phone numbers,
 * status values and a device blob as stored. No property normalises, splits or decodes its column,
 * so callers must do any comparing, sorting or parsing. The class declares no constructor, so it
 * gets the implicit public parameterless one.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity.Contact
{
    [SugarTable("ZWAADDRESSBOOKCONTACT", "联系人表")]
    public class ZWAADDRESSBOOKCONTACT
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键")]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        [SugarColumn(ColumnName = "ZPHONESTATUS", ColumnDescription = "电话状态")]
        public int? ZPHONESTATUS { get; set; }

        /// <summary>
        /// ZSECTIONSORT and ZSORT are both nullable, so any ordering on them has to decide where
        /// rows with null fall.
        /// </summary>
        [SugarColumn(ColumnName = "ZSECTIONSORT", ColumnDescription = "分区排序")]
        public int? ZSECTIONSORT { get; set; }

        [SugarColumn(ColumnName = "ZSORT", ColumnDescription = "排序")]
        public int? ZSORT { get; set; }

        [SugarColumn(ColumnName = "ZSPOTLIGHTSTATUS", ColumnDescription = "聚光灯状态")]
        public int? ZSPOTLIGHTSTATUS { get; set; }

        [SugarColumn(ColumnName = "ZABOUTTIMESTAMP", ColumnDescription = "关于时间戳")]
        public double? ZABOUTTIMESTAMP { get; set; }

        [SugarColumn(ColumnName = "ZABOUTTEXT", ColumnDescription = "关于文本")]
        public string ZABOUTTEXT { get; set; }

        /// <summary>
        /// The full name and the given name are separate columns and nothing here ties them
        /// together, so either one can be null while the other is set.
        /// </summary>
        [SugarColumn(ColumnName = "ZFULLNAME", ColumnDescription = "全名")]
        public string ZFULLNAME { get; set; }

        [SugarColumn(ColumnName = "ZGIVENNAME", ColumnDescription = "名字")]
        public string ZGIVENNAME { get; set; }

        [SugarColumn(ColumnName = "ZHIGHLIGHTEDNAME", ColumnDescription = "高亮名称")]
        public string ZHIGHLIGHTEDNAME { get; set; }

        [SugarColumn(ColumnName = "ZIDENTIFIER", ColumnDescription = "标识符")]
        public string ZIDENTIFIER { get; set; }

        /// <summary>
        /// The localized and plain phone numbers are both kept as raw strings, so matching contacts
        /// by number needs the caller to normalise them first.
        /// </summary>
        [SugarColumn(ColumnName = "ZLOCALIZEDPHONENUMBER", ColumnDescription = "本地化电话号码")]
        public string ZLOCALIZEDPHONENUMBER { get; set; }

        [SugarColumn(ColumnName = "ZPHONENUMBER", ColumnDescription = "电话号码")]
        public string ZPHONENUMBER { get; set; }

        [SugarColumn(ColumnName = "ZPHONENUMBERLABEL", ColumnDescription = "电话标签")]
        public string ZPHONENUMBERLABEL { get; set; }

        /// <summary>
        /// The token list is held as one string rather than a list, and nothing in this class
        /// splits it into tokens.
        /// </summary>
        [SugarColumn(ColumnName = "ZSEARCHTOKENLIST", ColumnDescription = "搜索令牌列表")]
        public string ZSEARCHTOKENLIST { get; set; }

        [SugarColumn(ColumnName = "ZSECTIONTITLE", ColumnDescription = "分区标题")]
        public string ZSECTIONTITLE { get; set; }

        [SugarColumn(ColumnName = "ZWHATSAPPID", ColumnDescription = "WhatsApp ID")]
        public string ZWHATSAPPID { get; set; }

        [SugarColumn(ColumnName = "ZDEVICELIST", ColumnDescription = "设备列表")]
        public byte[] ZDEVICELIST { get; set; }
    }
}
