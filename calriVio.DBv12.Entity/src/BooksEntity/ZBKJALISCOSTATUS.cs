/*
 * Carries a ZBKJALISCOSTATUS row: a required Z_PK, nullable Z_ENT and Z_OPT, one integer time
 * column and two text columns.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BooksEntity
{
    public class ZBKJALISCOSTATUS
    {
        public Int64 Z_PK { get; set; }
        public Nullable<Int64> Z_ENT { get; set; }
        public Nullable<Int64> Z_OPT { get; set; }
        public Nullable<Int64> ZTIMEINTERVALSINCEREFERENCEDATE { get; set; }
        public string ZSTATUS { get; set; }
        public string ZSTOREID { get; set; }
    }
}
