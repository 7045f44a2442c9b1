/*
 * Holds one shared comment row: a required key, and nullable Int64 markers plus integers named
 * after feed entries and assets. It also has two nullable Double dates and text for the GUID,
 * comment body, comment type and commenter id.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// Columns such as ZISLIKE and ZISMYCOMMENT are Int64? rather than bool. Each feed entry column
    /// has a matching Z_FOK_ column, and ZCOMMENTEDASSET sits beside ZLIKEDASSET. All of these are
    /// separate nullable integers, so any of them may be null on its own. ZCOMMENTCLIENTDATE and
    /// ZCOMMENTDATE are neither compared nor converted.
    /// </summary>
    public class ZCLOUDSHAREDCOMMENTModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表标识符
        public Int64? Z_ENT { get; set; }
        //索引
        public Int64? Z_OPT { get; set; }
        //备注批
        public Int64? ZISBATCHCOMMENT { get; set; }
        //备注标题
        public Int64? ZISCAPTION { get; set; }
        //可删除
        public Int64? ZISDELETABLE { get; set; }
        //喜爱备注
        public Int64? ZISLIKE { get; set; }
        //我的备注
        public Int64? ZISMYCOMMENT { get; set; }
        //动态项
        public Int64? ZCLOUDFEEDCOMMENTENTRY { get; set; }
        //动态项
        public Int64? ZCLOUDFEEDLIKECOMMENTENTRY { get; set; }
        //备注资产
        public Int64? ZCOMMENTEDASSET { get; set; }
        //喜爱资产
        public Int64? ZLIKEDASSET { get; set; }
        //动态项外键
        public Int64? Z_FOK_CLOUDFEEDCOMMENTENTRY { get; set; }
        //动态项外键
        public Int64? Z_FOK_CLOUDFEEDLIKECOMMENTENTRY { get; set; }
        //备注客户端日期
        public Double? ZCOMMENTCLIENTDATE { get; set; }
        //备注日期
        public Double? ZCOMMENTDATE { get; set; }
        //云GUID
        public string ZCLOUDGUID { get; set; }
        //备注文本
        public string ZCOMMENTTEXT { get; set; }
        //备注类型
        public string ZCOMMENTTYPE { get; set; }
        //评论者Hashed人ID
        public string ZCOMMENTERHASHEDPERSONID { get; set; }
    }
}
