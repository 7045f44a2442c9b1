/*
 * Holds a status string for each store id with a time value that is typed long?, while the other
 * time columns in these records are double?.
 */
using System;

namespace calriVio.DBv14.Entity.BooksEntity
{
    public class ZBKJALISCOSTATUS
    {
        public long Z_PK { get; set; }
        public System.Nullable<long> Z_ENT { get; set; }
        public System.Nullable<long> Z_OPT { get; set; }
        public System.Nullable<long> ZTIMEINTERVALSINCEREFERENCEDATE { get; set; }
        public string ZSTATUS { get; set; }
        public string ZSTOREID { get; set; }
    }
}
