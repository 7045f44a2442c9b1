/*
 * Maps ZSCENECLASSIFICATION by name for SqlSugar.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZSCENECLASSIFICATION
    {
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZSCENEIDENTIFIER { get; set; }           // INTEGER
        public Int64? ZASSETATTRIBUTES { get; set; }           // INTEGER
        /// <summary>
        /// Labelled TIMESTAMP but held as a plain double, so a fractional value keeps its fraction.
        /// </summary>
        public double? ZCONFIDENCE { get; set; }           // TIMESTAMP
    }
}
