/*
 * Represents a ZBCCLOUDSYNCVERSIONS row. Like the other BooksEntity classes with Z_PK, it pairs a
 * required Z_PK with nullable Z_ENT and Z_OPT; the version columns are integers and
 * ZRAWHISTORYTOKEN is raw bytes.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BooksEntity
{
    public class ZBCCLOUDSYNCVERSIONS
    {
        public Int64 Z_PK { get; set; }
        public Nullable<Int64> Z_ENT { get; set; }
        public Nullable<Int64> Z_OPT { get; set; }
        public Nullable<Int64> ZCLOUDVERSION { get; set; }
        public Nullable<Int64> ZHISTORYTOKENOFFSET { get; set; }
        public Nullable<Int64> ZLOCALVERSION { get; set; }
        public Nullable<Int64> ZSYNCVERSION { get; set; }
        public string ZDATATYPE { get; set; }
        public byte[] ZRAWHISTORYTOKEN { get; set; }
    }
}
