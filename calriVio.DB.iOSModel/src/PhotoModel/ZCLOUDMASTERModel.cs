/*
 * Holds one cloud master row: a required Int64 key, and nullable Int64 state, orientation,
 * frame-rate and integer columns named after other tables. It also has two nullable Double dates
 * kept as stored numbers, and text for the GUID, codec name, file name and type identifier.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZIMPORTEDBY, ZORIGINALORIENTATION, ZORIGINALFILENAME and ZORIGINATINGASSETIDENTIFIER also
    /// appear in the additional asset attributes model. The two classes share no code, so a value
    /// moved between them must be copied property by property.
    /// </summary>
    public class ZCLOUDMASTERModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表标识
        public Int64? Z_ENT { get; set; }
        //表字段
        public Int64? Z_OPT { get; set; }
        //云本地状态
        public Int64? ZCLOUDLOCALSTATE { get; set; }
        //原始图片源
        public Int64? ZFULLSIZEJPEGSOURCE { get; set; }
        //输入方式
        public Int64? ZIMPORTEDBY { get; set; }
        //原始方位
        public Int64? ZORIGINALORIENTATION { get; set; }
        //占位符状态
        public Int64? ZPLACEHOLDERSTATE { get; set; }
        //视频帧率
        public Int64? ZVIDEOFRAMERATE { get; set; }
        //媒体源数据
        public Int64? ZMEDIAMETADATA { get; set; }
        //相册分享
        public Int64? ZMOMENTSHARE { get; set; }
        //创建日期
        public Double? ZCREATIONDATE { get; set; }
        //输入日期
        public Double? ZIMPORTDATE { get; set; }
        //云GUID
        public string ZCLOUDMASTERGUID { get; set; }
        //编码名称
        public string ZCODECNAME { get; set; }
        //输入会话ID
        public string ZIMPORTSESSIONID { get; set; }
        //媒体源数据类型
        public string ZMEDIAMETADATATYPE { get; set; }
        //原始文件名
        public string ZORIGINALFILENAME { get; set; }
        //原始资料标识符
        public string ZORIGINATINGASSETIDENTIFIER { get; set; }
        //统一类型标识
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
