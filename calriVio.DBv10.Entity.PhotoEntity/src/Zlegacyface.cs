/*
 * Maps the ZLEGACYFACE table by name for SqlSugar. Every column except Z_PK is nullable.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZLEGACYFACE
    {
        public Int64 Z_PK { get; set; }            // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public string ZALBUMUUID { get; set; }           // VARCHAR
        public Int64? ZIDENTIFIER { get; set; }           // INTEGER
        public Int64? ZASSET { get; set; }           // INTEGER
        public Int64? Z27_ASSET { get; set; }           // INTEGER
        /// <summary>
        /// Raw blob bytes, and this class does not read a rectangle out of them.
        /// </summary>
        public byte[] ZRELATIVERECTVALUE { get; set; }           // BLOB
    }
}
