/*
 * Holds one cloud master media metadata row: a required key, nullable Int64 ZCLOUDMASTER and
 * ZADDITIONALASSETATTRIBUTES, and ZDATA as raw bytes whose getter returns the same array.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZCLOUDMASTERMEDIAMETADATAModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表格标识
        public Int64? Z_ENT { get; set; }
        //表格信息
        public Int64? Z_OPT { get; set; }
        //云Master
        public Int64? ZCLOUDMASTER { get; set; }
        //Data
        public byte[] ZDATA { get; set; }
        //附加属性
        public Int64? ZADDITIONALASSETATTRIBUTES { get; set; }
    }
}
