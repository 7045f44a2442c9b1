/*
 * Maps one ZSIDECARFILE row for SqlSugar by name. ZFILENAME and ZORIGINALFILENAME are separate
 * strings, and ZASSET and Z27_ASSET are bare integers that load no asset.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZSIDECARFILE
    {
        public Int64 Z_PK { get;  set; }            // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        /// <summary>
        /// A nullable count, so an unknown size reads as null rather than 0.
        /// </summary>
        public Int64? ZCOMPRESSEDSIZE { get; set; }           // INTEGER
        /// <summary>
        /// Capture and modification dates are raw doubles.
        /// </summary>
        public double? ZCAPTUREDATE { get; set; }           // TIMESTAMP
        public string ZFILENAME { get; set; }           // VARCHAR
        public Int64? ZINDEX { get; set; }           // INTEGER
        public double? ZMODIFICATIONDATE { get; set; }           // TIMESTAMP
        public string ZORIGINALFILENAME { get; set; }           // VARCHAR
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }           // VARCHAR
        public Int64? ZASSET { get; set; }           // INTEGER
        public Int64? Z27_ASSET { get; set; }           // INTEGER
    }
}
