/*
 * Holds one asset analysis state row: a required key, nullable Int64 state, worker and asset
 * columns, three nullable Doubles kept as stored, and the ZASSETUUID text. ZASSET and ZASSETUUID
 * are separate properties, and nothing keeps them consistent.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZASSETANALYSISSTATEModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表信息
        public Int64? Z_ENT { get; set; }
        //OPT信息
        public Int64? Z_OPT { get; set; }
        //分析状态
        public Int64? ZANALYSISSTATE { get; set; }
        //工人标志
        public Int64? ZWORKERFLAGS { get; set; }
        //工人类型
        public Int64? ZWORKERTYPE { get; set; }
        //资产
        public Int64? ZASSET { get; set; }
        //忽略此日期
        public Double? ZIGNOREUNTILDATE { get; set; }
        //最后忽略日期
        public Double? ZLASTIGNOREDDATE { get; set; }
        //分析状态SORT数据
        public Double? ZSORTTOKEN { get; set; }
        //资产UUID
        public string ZASSETUUID { get; set; }
    }
}
