/*
 * Holds one codec row: a required Int64 key, two nullable Int64 columns, and the ZFOURCHARCODENAME
 * text, which is null when empty.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZCODECModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表实例标识符
        public Int64? Z_ENT { get; set; }
        //表风格标识符
        public Int64? Z_OPT { get; set; }
        //四字符编码名
        public string ZFOURCHARCODENAME { get; set; }
    }
}
