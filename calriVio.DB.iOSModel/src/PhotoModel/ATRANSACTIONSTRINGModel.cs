/*
 * Holds one transaction string row: a required Int64 key, two nullable Int64 columns, and the
 * ZNAME text, which is null when empty.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ATRANSACTIONSTRINGModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表标识
        public Int64? Z_ENT { get; set; }
        //表字段
        public Int64? Z_OPT { get; set; }
        //名称
        public string ZNAME { get; set; }
    }
}
