/*
 * Holds one cloud resource row: a required Int64 key, and nullable Int64 columns for state, size,
 * availability, counts, type and asset integers. It also has nullable Double dates and text
 * columns for path, fingerprint and identifiers.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZISAVAILABLE and ZISLOCALLYAVAILABLE are Int64? rather than bool, so the caller must handle
    /// null, 0 and other numbers. ZFILESIZE, ZWIDTH and ZHEIGHT are separate nullable values. For
    /// example, a row with ZWIDTH 4032 and ZHEIGHT null has no complete dimensions. ZFILEPATH is
    /// text only and is not checked against any file.
    /// </summary>
    public class ZCLOUDRESOURCEModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表格标识
        public Int64? Z_ENT { get; set; }
        //表索引
        public Int64? Z_OPT { get; set; }
        //云本地状态
        public Int64? ZCLOUDLOCALSTATE { get; set; }
        //文件大小
        public Int64? ZFILESIZE { get; set; }
        //高度
        public Int64? ZHEIGHT { get; set; }
        //是否可用
        public Int64? ZISAVAILABLE { get; set; }
        //是否本地可用
        public Int64? ZISLOCALLYAVAILABLE { get; set; }
        //预取计数
        public Int64? ZPREFETCHCOUNT { get; set; }
        //来源类型
        public Int64? ZSOURCETYPE { get; set; }
        //资源类型
        public Int64? ZTYPE { get; set; }
        //宽度
        public Int64? ZWIDTH { get; set; }
        //资产
        public Int64? ZASSET { get; set; }
        //云 Master
        public Int64? ZCLOUDMASTER { get; set; }
        //日期创建
        public Double? ZDATECREATED { get; set; }
        //最后按需下载日期
        public Double? ZLASTONDEMANDDOWNLOADDATE { get; set; }
        //最后预取日期
        public Double? ZLASTPREFETCHDATE { get; set; }
        //清理日期
        public Double? ZPRUNEDAT { get; set; }
        //资产UUID
        public string ZASSETUUID { get; set; }
        //文件路径
        public string ZFILEPATH { get; set; }
        //指纹
        public string ZFINGERPRINT { get; set; }
        //项目标识
        public string ZITEMIDENTIFIER { get; set; }
        //统一类型标识
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
