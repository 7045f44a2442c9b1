/*
 * Holds one row of the photo library's main asset table, in the same shape as the other photo
 * models. It has a required Int64 Z_PK, then nullable Int64 columns for states, sizes and integers
 * named after other tables, then nullable Double columns for dates, scores and coordinates. Text
 * columns hold identifiers and file names, and two columns hold raw bytes. Each property reads and
 * writes its value directly with no conversion, so an empty column is null and a Double date stays
 * the stored number.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// Columns such as ZFAVORITE and ZHIDDEN are Int64? rather than bool, so the caller decides how
    /// to treat null, 0 and other numbers; HasValue separates an empty column from a stored 0.
    /// ZLATITUDE and ZLONGITUDE are independent, so one may be null while the other holds a value.
    /// ZMOMENT, ZMASTER, ZADDITIONALATTRIBUTES and ZIMPORTSESSION hold plain integers that nothing
    /// resolves. ZDIRECTORY and ZFILENAME are separate strings and are not joined into a path here.
    /// ZLOCATIONDATA and ZIMAGEREQUESTHINTS stay as undecoded bytes returned by reference.
    /// </summary>
    public class ZASSETModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表信息
        public Int64? Z_ENT { get; set; }
        //OPT信息
        public Int64? Z_OPT { get; set; }
        //Avalanche种类
        public Int64? ZAVALANCHEPICKTYPE { get; set; }
        //相机处理
        public Int64? ZCAMERAPROCESSINGADJUSTMENTSTATE { get; set; }
        //云端删除
        public Int64? ZCLOUDDELETESTATE { get; set; }
        //云下载请求
        public Int64? ZCLOUDDOWNLOADREQUESTS { get; set; }
        //云备注
        public Int64? ZCLOUDHASCOMMENTSBYME { get; set; }
        //云备注交互
        public Int64? ZCLOUDHASCOMMENTSCONVERSATION { get; set; }
        //云未备注状态
        public Int64? ZCLOUDHASUNSEENCOMMENTS { get; set; }
        //云删除
        public Int64? ZCLOUDISDELETABLE { get; set; }
        //Is我的云
        public Int64? ZCLOUDISMYASSET { get; set; }
        //云本地状态
        public Int64? ZCLOUDLOCALSTATE { get; set; }
        //云占位符
        public Int64? ZCLOUDPLACEHOLDERKIND { get; set; }
        //完成
        public Int64? ZCOMPLETE { get; set; }
        //自定义真实数据
        public Int64? ZCUSTOMRENDEREDVALUE { get; set; }
        //需要延迟处理
        public Int64? ZDEFERREDPROCESSINGNEEDED { get; set; }
        //深度属性
        public Int64? ZDEPTHSTATES { get; set; }
        //附属相册摄像装置
        public Int64? ZDERIVEDCAMERACAPTUREDEVICE { get; set; }
        //脸部区域
        public Int64? ZFACEAREAPOINTS { get; set; }
        //收藏标识
        public Int64? ZFAVORITE { get; set; }
        //分组状态
        public Int64? ZGROUPINGSTATE { get; set; }
        //有调整
        public Int64? ZHASADJUSTMENTS { get; set; }
        //高度
        public Int64? ZHEIGHT { get; set; }
        //隐藏
        public Int64? ZHIDDEN { get; set; }
        //高帧率状态
        public Int64? ZHIGHFRAMERATESTATE { get; set; }
        //种类
        public Int64? ZKIND { get; set; }
        //种类分组
        public Int64? ZKINDSUBTYPE { get; set; }
        //本地资料状态
        public Int64? ZLOCALRESOURCESSTATE { get; set; }
        //方位
        public Int64? ZORIENTATION { get; set; }
        //剪裁可行正方形
        public Int64? ZPACKEDACCEPTABLECROPRECT { get; set; }
        //徽章属性
        public Int64? ZPACKEDBADGEATTRIBUTES { get; set; }
        //剪裁大小
        public Int64? ZPACKEDPREFERREDCROPRECT { get; set; }
        //播放样式
        public Int64? ZPLAYBACKSTYLE { get; set; }
        //播放变量
        public Int64? ZPLAYBACKVARIATION { get; set; }
        //保存资产类型
        public Int64? ZSAVEDASSETTYPE { get; set; }
        //缩略图索引
        public Int64? ZTHUMBNAILINDEX { get; set; }
        //废弃状态
        public Int64? ZTRASHEDSTATE { get; set; }
        //视频CP持续值
        public Int64? ZVIDEOCPDURATIONVALUE { get; set; }
        //视频CP可见性状态
        public Int64? ZVIDEOCPVISIBILITYSTATE { get; set; }
        //可见性状态
        public Int64? ZVISIBILITYSTATE { get; set; }
        //宽度
        public Int64? ZWIDTH { get; set; }
        //附加属性
        public Int64? ZADDITIONALATTRIBUTES { get; set; }
        //云资料动态资料项
        public Int64? ZCLOUDFEEDASSETSENTRY { get; set; }
        //电算属性
        public Int64? ZCOMPUTEDATTRIBUTES { get; set; }
        //日分组高亮潜在资产
        public Int64? ZDAYGROUPHIGHLIGHTBEINGASSETS { get; set; }
        //日分配高亮潜在扩展资产
        public Int64? ZDAYGROUPHIGHLIGHTBEINGEXTENDEDASSETS { get; set; }
        //天分配高亮潜在关键资产
        public Int64? ZDAYGROUPHIGHLIGHTBEINGKEYASSET { get; set; }
        //天分配高亮潜在摘要资产
        public Int64? ZDAYGROUPHIGHLIGHTBEINGSUMMARYASSETS { get; set; }
        //扩展属性
        public Int64? ZEXTENDEDATTRIBUTES { get; set; }
        //精彩集潜在资产
        public Int64? ZHIGHLIGHTBEINGASSETS { get; set; }
        //精彩集潜在扩展资产
        public Int64? ZHIGHLIGHTBEINGEXTENDEDASSETS { get; set; }
        //精彩集高亮潜在关键资产
        public Int64? ZHIGHLIGHTBEINGKEYASSET { get; set; }
        //精彩集高亮潜在摘要资产
        public Int64? ZHIGHLIGHTBEINGSUMMARYASSETS { get; set; }
        //导入会话
        public Int64? ZIMPORTSESSION { get; set; }
        //资料库范围
        public Int64? ZLIBRARYSCOPE { get; set; }
        //资料库范围发起人
        public Int64? ZLIBRARYSCOPEORIGINATOR { get; set; }
        //主
        public Int64? ZMASTER { get; set; }
        //媒体分析属性
        public Int64? ZMEDIAANALYSISATTRIBUTES { get; set; }
        //时刻
        public Int64? ZMOMENT { get; set; }
        //Moment分享
        public Int64? ZMOMENTSHARE { get; set; }
        //月精彩集首个资产
        public Int64? ZMONTHHIGHLIGHTBEINGFIRSTASSET { get; set; }
        //月精彩集关键资产
        public Int64? ZMONTHHIGHLIGHTBEINGKEYASSET { get; set; }
        //搜索资料
        public Int64? ZSEARCHDATA { get; set; }
        //复制源资产
        public Int64? ZSOURCEASSETFORDUPLICATION { get; set; }
        //年精彩集关键资产
        public Int64? ZYEARHIGHLIGHTBEINGKEYASSET { get; set; }
        //外键
        public Int64? Z_FOK_CLOUDFEEDASSETSENTRY { get; set; }
        //添加日期
        public Double? ZADDEDDATE { get; set; }
        //修改时间戳
        public Double? ZADJUSTMENTTIMESTAMP { get; set; }
        //分析状态修改日期
        public Double? ZANALYSISSTATEMODIFICATIONDATE { get; set; }
        //云发布表日期
        public Double? ZCLOUDBATCHPUBLISHDATE { get; set; }
        //云最后查看日期
        public Double? ZCLOUDLASTVIEWEDCOMMENTDATE { get; set; }
        //云服务器发布日期
        public Double? ZCLOUDSERVERPUBLISHDATE { get; set; }
        //策展得分
        public Double? ZCURATIONSCORE { get; set; }
        //创建日期
        public Double? ZDATECREATED { get; set; }
        //持续时间
        public Double? ZDURATION { get; set; }
        //脸部调整版本
        public Double? ZFACEADJUSTMENTVERSION { get; set; }
        //HDR增益
        public Double? ZHDRGAIN { get; set; }
        //高亮可见性分数
        public Double? ZHIGHLIGHTVISIBILITYSCORE { get; set; }
        //最后分享日期
        public Double? ZLASTSHAREDDATE { get; set; }
        //纬度
        public Double? ZLATITUDE { get; set; }
        //经度
        public Double? ZLONGITUDE { get; set; }
        //修改日期
        public Double? ZMODIFICATIONDATE { get; set; }
        //整体美感评分
        public Double? ZOVERALLAESTHETICSCORE { get; set; }
        //促销得分
        public Double? ZPROMOTIONSCORE { get; set; }
        //SORT令牌
        public Double? ZSORTTOKEN { get; set; }
        //删除日期
        public Double? ZTRASHEDDATE { get; set; }
        //雪崩UUID
        public string ZAVALANCHEUUID { get; set; }
        //云资产GUID
        public string ZCLOUDASSETGUID { get; set; }
        //云批处理ID
        public string ZCLOUDBATCHID { get; set; }
        //云收藏概要资产GUID
        public string ZCLOUDCOLLECTIONGUID { get; set; }
        //云所属人hashed标识ID
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
        //目录
        public string ZDIRECTORY { get; set; }
        //文件名
        public string ZFILENAME { get; set; }
        //分组标识
        public string ZGROUPINGUUID { get; set; }
        //媒体分组UUID
        public string ZMEDIAGROUPUUID { get; set; }
        //原始颜色空间
        public string ZORIGINALCOLORSPACE { get; set; }
        //统一类型标识
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
        //UUID
        public string ZUUID { get; set; }
        //图片提示请求
        public byte[] ZIMAGEREQUESTHINTS { get; set; }
        //位置数据
        public byte[] ZLOCATIONDATA { get; set; }
    }
}
