/*
 * Maps one ZMOMENT row to properties of matching names for SqlSugar. Only Z_PK is non-nullable.
 * The dates are raw doubles, the three title columns are independent strings, and the list and
 * library references are bare integers, each next to a Z_FOK_ column, none of which loads the row
 * it names.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZMOMENT
    {
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZCACHEDCOUNT { get; set; }           // INTEGER
        public Int64? ZCACHEDPHOTOSCOUNT { get; set; }           // INTEGER
        public Int64? ZCACHEDVIDEOSCOUNT { get; set; }           // INTEGER
        public double? ZENDDATE { get; set; }           // TIMESTAMP
        public Int64? ZGENERATIONTYPE { get; set; }           // INTEGER
        public double? ZMODIFICATIONDATE { get; set; }           // TIMESTAMP
        public double? ZREPRESENTATIVEDATE { get; set; }           // TIMESTAMP
        /// <summary>
        /// Location blobs here and in ZAPPROXIMATELOCATIONDATA stay as bytes.
        /// ZREVERSELOCATIONDATAISVALID is a separate integer that nothing here checks against the
        /// blob.
        /// </summary>
        public byte[] ZREVERSELOCATIONDATA { get; set; }           // BLOB
        public Int64? ZREVERSELOCATIONDATAISVALID { get; set; }           // INTEGER
        public double? ZSTARTDATE { get; set; }           // TIMESTAMP
        public Int64? ZTRASHEDSTATE { get; set; }           // INTEGER
        public string ZTITLE { get; set; }           // VARCHAR
        public string ZTITLE2 { get; set; }           // VARCHAR
        public string ZTITLE3 { get; set; }           // VARCHAR
        public string ZUUID { get; set; }           // VARCHAR
        public byte[] ZAPPROXIMATELOCATIONDATA { get; set; }           // BLOB
        /// <summary>
        /// These are declared in a different order from the matching Z_FOK_ columns below. SqlSugar
        /// matches by name, so the order of properties does not matter.
        /// </summary>
        public Int64? ZMEGAMOMENTLIST { get; set; }           // INTEGER
        public Int64? ZMOMENTLIBRARY { get; set; }           // INTEGER
        public Int64? ZYEARMOMENTLIST { get; set; }           // INTEGER
        public Int64? Z_FOK_MOMENTLIBRARY { get; set; }           // INTEGER
        public Int64? Z_FOK_MEGAMOMENTLIST { get; set; }           // INTEGER
        public Int64? Z_FOK_YEARMOMENTLIST { get; set; }           // INTEGER
    }
}
