/*
 * Holds one row of the additional asset attributes table. Columns are grouped by type: nullable
 * Int64 counts, sizes, states and integer columns named after other tables come first, then
 * nullable Double values such as dates and accuracy, then text identifiers and names, then raw
 * byte columns. Only Z_PK is a non-nullable value, so a new instance starts with Z_PK 0 and every
 * other property null. Nothing here parses, converts or validates, so dates stay raw Doubles and
 * byte columns such as ZFACEREGIONS and ZREVERSELOCATIONDATA stay undecoded.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// Null and zero differ. An empty ZPLAYCOUNT column gives null, while a stored 0 gives HasValue
    /// true and Value 0. Sums use C# lifted operators, so ZPLAYCOUNT + ZPENDINGPLAYCOUNT with
    /// ZPLAYCOUNT null and ZPENDINGPLAYCOUNT 3 is null, not 3; use GetValueOrDefault where a total
    /// is wanted. ZASSET, ZMEDIAMETADATA and similar columns hold plain integers, and no link to
    /// another row is resolved or enforced. The four embedded-thumbnail integers are independent,
    /// and nothing checks them against each other. Byte-array getters return the stored array
    /// itself, so editing its bytes changes this object.
    /// </summary>
    public class ZADDITIONALASSETATTRIBUTESModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表格信息
        public Int64? Z_ENT { get; set; }
        //OPT信息
        public Int64? Z_OPT { get; set; }
        //适用于分析
        public Int64? ZALLOWEDFORANALYSIS { get; set; }
        //相机摄像装置
        public Int64? ZCAMERACAPTUREDEVICE { get; set; }
        //云连拍选定类型
        public Int64? ZCLOUDAVALANCHEPICKTYPE { get; set; }
        //云Kind子类型
        public Int64? ZCLOUDKINDSUBTYPE { get; set; }
        //云数据恢复状态
        public Int64? ZCLOUDRECOVERYSTATE { get; set; }
        //云状态恢复尝试次数
        public Int64? ZCLOUDSTATERECOVERYATTEMPTSCOUNT { get; set; }
        //延迟处理候选项
        public Int64? ZDEFERREDPROCESSINGCANDIDATEOPTIONS { get; set; }
        //目标资产复制
        public Int64? ZDESTINATIONASSETCOPYSTATE { get; set; }
        //内嵌缩略图高度
        public Int64? ZEMBEDDEDTHUMBNAILHEIGHT { get; set; }
        //内嵌缩略图长度
        public Int64? ZEMBEDDEDTHUMBNAILLENGTH { get; set; }
        //内嵌缩略图偏移量
        public Int64? ZEMBEDDEDTHUMBNAILOFFSET { get; set; }
        //内嵌缩略图宽度
        public Int64? ZEMBEDDEDTHUMBNAILWIDTH { get; set; }
        //输入方式
        public Int64? ZIMPORTEDBY { get; set; }
        //推断时区偏移
        public Int64? ZINFERREDTIMEZONEOFFSET { get; set; }
        //位置Hash
        public Int64? ZLOCATIONHASH { get; set; }
        //原始文件大小
        public Int64? ZORIGINALFILESIZE { get; set; }
        //原始高度
        public Int64? ZORIGINALHEIGHT { get; set; }
        //原始方位
        public Int64? ZORIGINALORIENTATION { get; set; }
        //原始资料替换
        public Int64? ZORIGINALRESOURCECHOICE { get; set; }
        //原始宽度
        public Int64? ZORIGINALWIDTH { get; set; }
        //暂定播放计数
        public Int64? ZPENDINGPLAYCOUNT { get; set; }
        //暂定共享数量
        public Int64? ZPENDINGSHARECOUNT { get; set; }
        //暂定浏览数量
        public Int64? ZPENDINGVIEWCOUNT { get; set; }
        //播放计数
        public Int64? ZPLAYCOUNT { get; set; }
        //已删除状态
        public Int64? ZPTPTRASHEDSTATE { get; set; }
        //反向位置数据有效
        public Int64? ZREVERSELOCATIONDATAISVALID { get; set; }
        //全景分析版本
        public Int64? ZSCENEANALYSISVERSION { get; set; }
        //共享数量
        public Int64? ZSHARECOUNT { get; set; }
        //共享类型
        public Int64? ZSHARETYPE { get; set; }
        //移位数据有效
        public Int64? ZSHIFTEDLOCATIONISVALID { get; set; }
        //时区偏移
        public Int64? ZTIMEZONEOFFSET { get; set; }
        //上传尝试
        public Int64? ZUPLOADATTEMPTS { get; set; }
        //变动建议
        public Int64? ZVARIATIONSUGGESTIONSTATES { get; set; }
        //视频实况显示时间
        public Int64? ZVIDEOCPDISPLAYTIMESCALE { get; set; }
        //视频实况显示值
        public Int64? ZVIDEOCPDISPLAYVALUE { get; set; }
        //视频实况持续时间
        public Int64? ZVIDEOCPDURATIONTIMESCALE { get; set; }
        //浏览计数
        public Int64? ZVIEWCOUNT { get; set; }
        //资产
        public Int64? ZASSET { get; set; }
        //资产描述
        public Int64? ZASSETDESCRIPTION { get; set; }
        //编辑IPTC属性
        public Int64? ZEDITEDIPTCATTRIBUTES { get; set; }
        //媒体元数据
        public Int64? ZMEDIAMETADATA { get; set; }
        //场景打印
        public Int64? ZSCENEPRINT { get; set; }
        //非受管调整
        public Int64? ZUNMANAGEDADJUSTMENT { get; set; }
        //备用输入图像日期
        public Double? ZALTERNATEIMPORTIMAGEDATE { get; set; }
        //GPS水平精度
        public Double? ZGPSHORIZONTALACCURACY { get; set; }
        //上传尝试日期
        public Double? ZLASTUPLOADATTEMPTDATE { get; set; }
        //场景分析
        public Double? ZSCENEANALYSISTIMESTAMP { get; set; }
        //辅助属性
        public string ZACCESSIBILITYDESCRIPTION { get; set; }
        //调整指纹
        public string ZADJUSTEDFINGERPRINT { get; set; }
        //创作组ID
        public string ZCREATORBUNDLEID { get; set; }
        //延迟处理标志符
        public string ZDEFERREDPHOTOIDENTIFIER { get; set; }
        //编辑器表示ID
        public string ZEDITORBUNDLEID { get; set; }
        //EXIF时间戳字符
        public string ZEXIFTIMESTAMPSTRING { get; set; }
        //输入会话ID
        public string ZIMPORTSESSIONID { get; set; }
        //指纹主
        public string ZMASTERFINGERPRINT { get; set; }
        //媒体原数据类型
        public string ZMEDIAMETADATATYPE { get; set; }
        //蒙太奇
        public string ZMONTAGE { get; set; }
        //原始资料UUID
        public string ZORIGINALASSETSUUID { get; set; }
        //原始文件名
        public string ZORIGINALFILENAME { get; set; }
        //原始资料标志ID
        public string ZORIGINATINGASSETIDENTIFIER { get; set; }
        //相册流标记ID
        public string ZPHOTOSTREAMTAGID { get; set; }
        //公共全局UUID
        public string ZPUBLICGLOBALUUID { get; set; }
        //共享发起人
        public string ZSHAREORIGINATOR { get; set; }
        //降雪标志ID
        public string ZSNOWDAYSNOWPLOWIDENTIFIER { get; set; }
        //空间过捕获组标识
        public string ZSPATIALOVERCAPTUREGROUPIDENTIFIER { get; set; }
        //时区名
        public string ZTIMEZONENAME { get; set; }
        //标题
        public string ZTITLE { get; set; }
        //距离标识
        public byte[] ZDISTANCEIDENTITY { get; set; }
        //Face区域
        public byte[] ZFACEREGIONS { get; set; }
        //对象显著性分析
        public byte[] ZOBJECTSALIENCYRECTSDATA { get; set; }
        //原始Hash值
        public byte[] ZORIGINALHASH { get; set; }
        //位置附注数据
        public byte[] ZPLACEANNOTATIONDATA { get; set; }
        //反向位置数据
        public byte[] ZREVERSELOCATIONDATA { get; set; }
        //移位位置数据
        public byte[] ZSHIFTEDLOCATIONDATA { get; set; }
    }
}
