/*
 * Holds one transaction row. Author, bundle id, context name and process id each appear twice,
 * once as a nullable Int64 and once as text, and the class does not keep each pair in step.
 * ZTIMESTAMP stays a raw Double with no conversion, and ZQUERYGEN stays as bytes.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ATRANSACTIONModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表标识
        public Int64? Z_ENT { get; set; }
        //表字段
        public Int64? Z_OPT { get; set; }
        //作者
        public Int64? ZAUTHORTS { get; set; }
        //包Id
        public Int64? ZBUNDLEIDTS { get; set; }
        //上下文名称
        public Int64? ZCONTEXTNAMETS { get; set; }
        //程序ID
        public Int64? ZPROCESSIDTS { get; set; }
        //时间戳
        public Double? ZTIMESTAMP { get; set; }
        //作者
        public string ZAUTHOR { get; set; }
        //包ID
        public string ZBUNDLEID { get; set; }
        //上下文名
        public string ZCONTEXTNAME { get; set; }
        //程序ID
        public string ZPROCESSID { get; set; }
        //查询生成
        public byte[] ZQUERYGEN { get; set; }
    }
}
