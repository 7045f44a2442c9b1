/*
 * Holds one asset description row: a required key, nullable Int64 columns including
 * ZASSETATTRIBUTES, and the ZLONGDESCRIPTION text, which is null when empty.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZASSETDESCRIPTIONModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表格标识
        public Int64? Z_ENT { get; set; }
        //表格信息
        public Int64? Z_OPT { get; set; }
        //资产属性
        public Int64? ZASSETATTRIBUTES { get; set; }
        //长描述
        public string ZLONGDESCRIPTION { get; set; }
    }
}
