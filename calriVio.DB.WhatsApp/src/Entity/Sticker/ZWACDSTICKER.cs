/*
 * Maps one row of ZWACDSTICKER through SqlSugar attributes: size, flags, dimensions, order, a pack
 * number, emoji text, hashes, paths and a media key. Every column is taken as stored, and nothing
 * in the class derives one value from another.
 */
using System;
using SqlSugar;

namespace calriVio.DB.WhatsApp.Entity.Sticker
{
    [SugarTable("ZWACDSTICKER", "贴图表")]
    public class ZWACDSTICKER
    {
        [SugarColumn(ColumnName = "Z_PK", ColumnDescription = "主键")]
        public int Z_PK { get; set; }

        [SugarColumn(ColumnName = "Z_ENT", ColumnDescription = "实体类型")]
        public int? Z_ENT { get; set; }

        [SugarColumn(ColumnName = "Z_OPT", ColumnDescription = "优化值")]
        public int? Z_OPT { get; set; }

        /// <summary>
        /// ZFILELENGTH is a nullable int, so a null means the length is absent, which differs from
        /// a stored zero.
        /// </summary>
        [SugarColumn(ColumnName = "ZFILELENGTH", ColumnDescription = "文件长度")]
        public int? ZFILELENGTH { get; set; }

        [SugarColumn(ColumnName = "ZFLAGS", ColumnDescription = "标志位")]
        public int? ZFLAGS { get; set; }

        /// <summary>
        /// ZHEIGHT and ZWIDTH can each be null on their own, so an aspect ratio needs both to be
        /// non-null and the height to be nonzero; for example, width 512 and height 256 give 2.0
        /// only after both checks pass.
        /// </summary>
        [SugarColumn(ColumnName = "ZHEIGHT", ColumnDescription = "高度")]
        public int? ZHEIGHT { get; set; }

        [SugarColumn(ColumnName = "ZSORT", ColumnDescription = "排序")]
        public int? ZSORT { get; set; }

        [SugarColumn(ColumnName = "ZWIDTH", ColumnDescription = "宽度")]
        public int? ZWIDTH { get; set; }

        /// <summary>
        /// This is a plain nullable int with no navigation property to ZWACDABSTRACTSTICKERPACK, so
        /// the caller's own query must group stickers by pack.
        /// </summary>
        [SugarColumn(ColumnName = "ZSTICKERPACK", ColumnDescription = "贴纸包")]
        public int? ZSTICKERPACK { get; set; }

        /// <summary>
        /// Kept as a raw double like the pack's tray timestamp, so any conversion to a date is left
        /// to the caller.
        /// </summary>
        [SugarColumn(ColumnName = "ZMEDIAKEYTIMESTAMP", ColumnDescription = "媒体密钥时间戳")]
        public double? ZMEDIAKEYTIMESTAMP { get; set; }

        [SugarColumn(ColumnName = "ZDIRECTPATH", ColumnDescription = "直接路径")]
        public string ZDIRECTPATH { get; set; }

        /// <summary>
        /// All of a sticker's emojis sit in one string, and callers must split it, bearing in mind
        /// that one emoji can take several UTF-16 chars.
        /// </summary>
        [SugarColumn(ColumnName = "ZEMOJIS", ColumnDescription = "表情符号")]
        public string ZEMOJIS { get; set; }

        [SugarColumn(ColumnName = "ZENCFILEHASH", ColumnDescription = "加密文件哈希")]
        public string ZENCFILEHASH { get; set; }

        [SugarColumn(ColumnName = "ZFILEHASH", ColumnDescription = "文件哈希")]
        public string ZFILEHASH { get; set; }

        [SugarColumn(ColumnName = "ZIMAGEHASH", ColumnDescription = "图片哈希")]
        public string ZIMAGEHASH { get; set; }

        [SugarColumn(ColumnName = "ZMIMETYPE", ColumnDescription = "MIME类型")]
        public string ZMIMETYPE { get; set; }

        [SugarColumn(ColumnName = "ZRELATIVEIMAGEPATH", ColumnDescription = "相对图片路径")]
        public string ZRELATIVEIMAGEPATH { get; set; }

        [SugarColumn(ColumnName = "ZSALTEDFILEHASH", ColumnDescription = "加盐文件哈希")]
        public string ZSALTEDFILEHASH { get; set; }

        [SugarColumn(ColumnName = "ZURL", ColumnDescription = "URL")]
        public string ZURL { get; set; }

        /// <summary>
        /// The media key is kept as raw bytes and is not decoded in this class.
        /// </summary>
        [SugarColumn(ColumnName = "ZMEDIAKEY", ColumnDescription = "媒体密钥")]
        public byte[] ZMEDIAKEY { get; set; }
    }
}
