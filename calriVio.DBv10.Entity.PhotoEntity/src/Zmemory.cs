/*
 * Maps one ZMEMORY row for SqlSugar, which matches the class name to the table and property names
 * to columns. Apart from Z_PK all columns are nullable. The many blob columns are held as byte
 * arrays that are never parsed here, so a copy moves them byte for byte.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZMEMORY
    {
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZCATEGORY { get; set; }           // INTEGER
        public double? ZCREATIONDATE { get; set; }           // TIMESTAMP
        public Int64? ZFAVORITE { get; set; }           // INTEGER
        public double? ZLASTMOVIEPLAYEDDATE { get; set; }           // TIMESTAMP
        public double? ZLASTVIEWEDDATE { get; set; }           // TIMESTAMP
        public string ZSUBTITLE { get; set; }           // VARCHAR
        public string ZTITLE { get; set; }           // VARCHAR
        public string ZUUID { get; set; }           // VARCHAR
        public byte[] ZMOVIEASSETSTATE { get; set; }           // BLOB
        public Int64? ZREJECTED { get; set; }           // INTEGER
        public Int64? ZSUBCATEGORY { get; set; }           // INTEGER
        /// <summary>
        /// Labelled TIMESTAMP but read as a plain double like the dates, so any value, fractional
        /// or not, passes through unchanged.
        /// </summary>
        public double? ZSCORE { get; set; }           // TIMESTAMP
        public Int64? ZPENDING { get; set; }           // INTEGER
        public Int64? ZUSERCREATED { get; set; }           // INTEGER
        public byte[] ZASSETLISTPREDICATE { get; set; }           // BLOB
        public Int64? ZCLOUDLOCALSTATE { get; set; }           // INTEGER
        public byte[] ZMOVIEDATA { get; set; }           // BLOB
        /// <summary>
        /// ZKEYASSET and Z27_KEYASSET are two independent integers, and neither is resolved to
        /// another row.
        /// </summary>
        public Int64? ZKEYASSET { get; set; }           // INTEGER
        public Int64? Z27_KEYASSET { get; set; }           // INTEGER
        public byte[] ZPHOTOSGRAPHDATA { get; set; }           // BLOB
        public Int64? ZPHOTOSGRAPHVERSION { get; set; }           // INTEGER
    }
}
