/*
 * Holds one shared album invitation row: a required key, nullable Int64 state, ownership and album
 * columns, a nullable Double subscription date, and text for GUIDs and the invitee's names.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZALBUM and ZALBUMGUID are separate properties, so nothing keeps them consistent. The same
    /// holds for the full name and the first and last names, and no full name is built from the
    /// parts. ZINVITATIONSTATE and ZINVITATIONSTATELOCAL are independent values.
    /// </summary>
    public class ZCLOUDSHAREDALBUMINVITATIONRECORDModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表标识符
        public Int64? Z_ENT { get; set; }
        //索引
        public Int64? Z_OPT { get; set; }
        //邀请函状态
        public Int64? ZINVITATIONSTATE { get; set; }
        //在本地邀请函状态
        public Int64? ZINVITATIONSTATELOCAL { get; set; }
        //被邀请人地址Key
        public Int64? ZINVITEEEMAILKEY { get; set; }
        //是我的
        public Int64? ZISMINE { get; set; }
        //专辑
        public Int64? ZALBUM { get; set; }
        //外键
        public Int64? Z_FOK_ALBUM { get; set; }
        //受邀者订阅日期
        public Double? ZINVITEESUBSCRIPTIONDATE { get; set; }
        //专辑GUID
        public string ZALBUMGUID { get; set; }
        //云端GUID
        public string ZCLOUDGUID { get; set; }
        //受邀者名字
        public string ZINVITEEFIRSTNAME { get; set; }
        //受邀者全名
        public string ZINVITEEFULLNAME { get; set; }
        //受邀者Hashed账户ID
        public string ZINVITEEHASHEDPERSONID { get; set; }
        //受邀者姓
        public string ZINVITEELASTNAME { get; set; }
    }
}
