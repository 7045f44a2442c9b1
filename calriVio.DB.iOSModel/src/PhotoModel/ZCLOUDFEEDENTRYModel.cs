/*
 * Holds one cloud feed entry row: a required key, nullable Int64 priority and type numbers, a
 * nullable Double ZENTRYDATE kept as stored, and three GUID strings. Any of the three strings may
 * be null, and none is checked for format.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZCLOUDFEEDENTRYModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //材料标识
        public Int64? Z_ENT { get; set; }
        //OPT信息
        public Int64? Z_OPT { get; set; }
        //资料项优先级数值
        public Int64? ZENTRYPRIORITYNUMBER { get; set; }
        //资料项类型数值
        public Int64? ZENTRYTYPENUMBER { get; set; }
        //资料项日期
        public Double? ZENTRYDATE { get; set; }
        //资料项专辑GUID
        public string ZENTRYALBUMGUID { get; set; }
        //资料项邀请记录引导标识GUID
        public string ZENTRYINVITATIONRECORDGUID { get; set; }
        //资料项云资产GUID
        public string ZENTRYCLOUDASSETGUID { get; set; }
    }
}
