/*
 * Maps one ZMOMENTLIST row for SqlSugar by class and property names. Its columns mirror those of
 * ZMOMENT, with dates as raw doubles and only Z_PK non-nullable.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZMOMENTLIST
    {
        public Int64 Z_PK { get; set; }            // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZGENERATIONTYPE { get; set; }           // INTEGER
        public Int64? ZGRANULARITYLEVEL { get; set; }           // INTEGER
        public Int64? ZREVERSELOCATIONDATAISVALID { get; set; }           // INTEGER
        public Int64? ZSORTINDEX { get; set; }           // INTEGER
        public Int64? ZTRASHEDSTATE { get; set; }           // INTEGER
        /// <summary>
        /// ZSTARTDATE, ZENDDATE and ZREPRESENTATIVEDATE are separate nullable doubles, and nothing
        /// here keeps them in order.
        /// </summary>
        public double? ZENDDATE { get; set; }           // TIMESTAMP
        public double? ZREPRESENTATIVEDATE { get; set; }           // TIMESTAMP
        public double? ZSTARTDATE { get; set; }           // TIMESTAMP
        public string ZTITLE { get; set; }           // VARCHAR
        public string ZTITLE2 { get; set; }           // VARCHAR
        public string ZTITLE3 { get; set; }           // VARCHAR
        public string ZUUID { get; set; }           // VARCHAR
        /// <summary>
        /// Raw bytes, held without any check against ZREVERSELOCATIONDATAISVALID.
        /// </summary>
        public byte[] ZREVERSELOCATIONDATA { get; set; }           // BLOB
    }
}
