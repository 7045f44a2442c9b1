/*
 * Row class for ZBKCOLLECTIONMEMBER. ZASSET and ZCOLLECTION are nullable integers, while ZASSETID
 * and ZTEMPORARYASSETID are text, the same two text columns ZBKLIBRARYASSET carries.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BooksEntity
{
    public class ZBKCOLLECTIONMEMBER
    {
        public Int64 Z_PK { get; set; }
        public Nullable<Int64> Z_ENT { get; set; }
        public Nullable<Int64> Z_OPT { get; set; }
        public Nullable<Int64> ZSORTKEY { get; set; }
        public Nullable<Int64> ZASSET { get; set; }
        public Nullable<Int64> ZCOLLECTION { get; set; }
        public Nullable<double> ZLOCALMODDATE { get; set; }
        public string ZASSETID { get; set; }
        public string ZTEMPORARYASSETID { get; set; }
    }
}
