/*
 * Maps ZSEARCHDATA. ZDATA is kept as raw bytes, and ZVALID is a separate nullable integer that
 * nothing here checks.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZSEARCHDATA
    {
        /// <summary>
        /// Non-nullable, like the other keys in this set.
        /// </summary>
        public Int64 Z_PK { get; set; }           // INTEGER
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZVALID { get; set; }           // INTEGER
        public Int64? ZASSET { get; set; }           // INTEGER
        public Int64? Z27_ASSET { get; set; }           // INTEGER
        public byte[] ZDATA { get; set; }           // BLOB
    }
}
