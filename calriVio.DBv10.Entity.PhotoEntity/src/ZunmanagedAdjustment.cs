/*
 * Maps one ZUNMANAGEDADJUSTMENT row for SqlSugar, matching names exactly.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZUNMANAGEDADJUSTMENT
    {
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public double? ZADJUSTMENTTIMESTAMP { get; set; }           // TIMESTAMP
        public string ZEDITORLOCALIZEDNAME { get; set; }           // VARCHAR
        /// <summary>
        /// Format identifier and version are both strings, so a string comparison would put "10"
        /// before "9".
        /// </summary>
        public string ZADJUSTMENTFORMATIDENTIFIER { get; set; }           // VARCHAR
        public string ZADJUSTMENTFORMATVERSION { get; set; }           // VARCHAR
        public string ZUUID { get; set; }           // VARCHAR
        public Int64? ZADJUSTMENTBASEIMAGEFORMAT { get; set; }           // INTEGER
        /// <summary>
        /// Both fingerprint columns are plain strings held as read.
        /// </summary>
        public string ZOTHERADJUSTMENTSFINGERPRINT { get; set; }           // VARCHAR
        public string ZSIMILARTOORIGINALADJUSTMENTSFINGERPRINT { get; set; }           // VARCHAR
        /// <summary>
        /// A plain integer, and no attributes row is loaded with it.
        /// </summary>
        public Int64? ZASSETATTRIBUTES { get; set; }           // INTEGER
    }
}
