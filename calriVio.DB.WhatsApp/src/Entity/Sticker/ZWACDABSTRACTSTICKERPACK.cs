/*
 * Maps one row of ZWACDABSTRACTSTICKERPACK through SqlSugar attributes, covering the pack's
 * counts, flags and descriptive text together with the tray image's paths, hashes and media key.
 * Each property takes its column as stored, with no type conversion, so the two flag words, a raw
 * timestamp double and two blobs reach callers undecoded. ZWACDSTICKER maps single stickers
 * separately, and neither class holds a reference to the other.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity.Sticker
{
    [SugarTable("ZWACDABSTRACTSTICKERPACK", "贴纸包表")]
    public class ZWACDABSTRACTSTICKERPACK
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键")]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        /// <summary>
        /// ZFILESIZE and ZTRAYFILELENGTH are ints, so a size can be at most int.MaxValue (about 2
        /// GB), and null marks a missing value.
        /// </summary>
        [SugarColumn(ColumnName = "ZFILESIZE", ColumnDescription = "文件大小")]
        public int? ZFILESIZE { get; set; }

        [SugarColumn(ColumnName = "ZORDER", ColumnDescription = "排序")]
        public int? ZORDER { get; set; }

        /// <summary>
        /// ZSTICKERCOUNT is read as stored rather than counted from sticker rows, so this class
        /// does not make it match any set of ZWACDSTICKER rows.
        /// </summary>
        [SugarColumn(ColumnName = "ZSTICKERCOUNT", ColumnDescription = "贴纸数量")]
        public int? ZSTICKERCOUNT { get; set; }

        /// <summary>
        /// ZFLAGS and ZFLAGS1 are two separate raw ints; this class reads no bits from either, so
        /// callers must test each word on its own.
        /// </summary>
        [SugarColumn(ColumnName = "ZFLAGS", ColumnDescription = "标志位")]
        public int? ZFLAGS { get; set; }

        [SugarColumn(ColumnName = "ZTRAYFILELENGTH", ColumnDescription = "托盘文件长度")]
        public int? ZTRAYFILELENGTH { get; set; }

        [SugarColumn(ColumnName = "ZFLAGS1", ColumnDescription = "标志位1")]
        public int? ZFLAGS1 { get; set; }

        [SugarColumn(ColumnName = "ZDOWNLOADEDSTICKERPACK", ColumnDescription = "已下载贴纸包")]
        public int? ZDOWNLOADEDSTICKERPACK { get; set; }

        /// <summary>
        /// This timestamp is a raw double, and no date conversion happens in this class.
        /// </summary>
        [SugarColumn(ColumnName = "ZTRAYMEDIAKEYTIMESTAMP", ColumnDescription = "媒体密钥时间戳")]
        public double? ZTRAYMEDIAKEYTIMESTAMP { get; set; }

        [SugarColumn(ColumnName = "ZIMAGEDATAHASH", ColumnDescription = "图片数据哈希")]
        public string ZIMAGEDATAHASH { get; set; }

        [SugarColumn(ColumnName = "ZNAME", ColumnDescription = "名称")]
        public string ZNAME { get; set; }

        [SugarColumn(ColumnName = "ZPACKDESCRIPTION", ColumnDescription = "包描述")]
        public string ZPACKDESCRIPTION { get; set; }

        [SugarColumn(ColumnName = "ZPUBLISHER", ColumnDescription = "发布者")]
        public string ZPUBLISHER { get; set; }

        [SugarColumn(ColumnName = "ZSTICKERPACKID", ColumnDescription = "贴纸包ID")]
        public string ZSTICKERPACKID { get; set; }

        [SugarColumn(ColumnName = "ZTRAYIMAGEID", ColumnDescription = "托盘图片ID")]
        public string ZTRAYIMAGEID { get; set; }

        [SugarColumn(ColumnName = "ZTRAYDIRECTPATH", ColumnDescription = "托盘直接路径")]
        public string ZTRAYDIRECTPATH { get; set; }

        [SugarColumn(ColumnName = "ZTRAYENCFILEHASH", ColumnDescription = "托盘加密文件哈希")]
        public string ZTRAYENCFILEHASH { get; set; }

        [SugarColumn(ColumnName = "ZTRAYFILEHASH", ColumnDescription = "托盘文件哈希")]
        public string ZTRAYFILEHASH { get; set; }

        [SugarColumn(ColumnName = "ZTRAYIMAGEFILEPATH", ColumnDescription = "托盘图片文件路径")]
        public string ZTRAYIMAGEFILEPATH { get; set; }

        [SugarColumn(ColumnName = "ZTRAYMIMETYPE", ColumnDescription = "托盘MIME类型")]
        public string ZTRAYMIMETYPE { get; set; }

        [SugarColumn(ColumnName = "ZTRAYURL", ColumnDescription = "托盘URL")]
        public string ZTRAYURL { get; set; }

        /// <summary>
        /// ZPREVIEWIMAGEIDS and ZTRAYMEDIAKEY are mapped as byte[] and stay raw bytes, since
        /// nothing here decodes them.
        /// </summary>
        [SugarColumn(ColumnName = "ZPREVIEWIMAGEIDS", ColumnDescription = "预览图片ID")]
        public byte[] ZPREVIEWIMAGEIDS { get; set; }

        [SugarColumn(ColumnName = "ZTRAYMEDIAKEY", ColumnDescription = "托盘媒体密钥")]
        public byte[] ZTRAYMEDIAKEY { get; set; }
    }
}
