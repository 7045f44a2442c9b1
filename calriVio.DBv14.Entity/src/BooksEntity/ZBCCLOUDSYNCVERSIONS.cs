/*
 * Holds one row of version counters and a byte[] history token for each ZDATATYPE string; only
 * Z_PK is non-nullable, so a new instance has key 0 until it is set.
 */
using System;

namespace calriVio.DBv14.Entity.BooksEntity
{
    public class ZBCCLOUDSYNCVERSIONS
    {
        public long Z_PK { get; set; }
        public System.Nullable<long> Z_ENT { get; set; }
        public System.Nullable<long> Z_OPT { get; set; }
        public System.Nullable<long> ZCLOUDVERSION { get; set; }
        public System.Nullable<long> ZHISTORYTOKENOFFSET { get; set; }
        public System.Nullable<long> ZLOCALVERSION { get; set; }
        public System.Nullable<long> ZSYNCVERSION { get; set; }
        public string ZDATATYPE { get; set; }
        public byte[] ZRAWHISTORYTOKEN { get; set; }
    }
}
