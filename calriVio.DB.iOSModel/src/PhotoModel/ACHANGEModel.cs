/*
 * Holds one photo-library change row: a required Int64 key, nullable Int64 columns for change
 * type, entity, entity key and transaction, and five raw byte columns.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// The four tombstone columns stay as separate properties, not an array. Each is null when its
    /// column is empty, and none is decoded here.
    /// </summary>
    public class ACHANGEModel
    {
        //表主键
        public Int64 Z_PK { get; set; }
        //表标识
        public Int64? Z_ENT { get; set; }
        //表字段
        public Int64? Z_OPT { get; set; }
        //改变类型
        public Int64? ZCHANGETYPE { get; set; }
        //实体
        public Int64? ZENTITY { get; set; }
        //实体键
        public Int64? ZENTITYPK { get; set; }
        //事物序号
        public Int64? ZTRANSACTIONID { get; set; }
        //列信息
        public byte[] ZCOLUMNS { get; set; }
        //墓碑数据0
        public byte[] ZTOMBSTONE0 { get; set; }
        //墓碑数据1
        public byte[] ZTOMBSTONE1 { get; set; }
        //墓碑数据2
        public byte[] ZTOMBSTONE2 { get; set; }
        //墓碑数据3
        public byte[] ZTOMBSTONE3 { get; set; }
    }
}
