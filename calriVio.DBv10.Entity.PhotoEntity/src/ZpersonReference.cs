/*
 * Maps the ZPERSONREFERENCE table. A row carries both a ZPERSON integer and a ZPERSONUUID string,
 * and nothing here checks that they agree.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZPERSONREFERENCE
    {
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZASSETATTRIBUTES { get; set; }           // INTEGER
        public string ZPERSONUUID { get; set; }           // VARCHAR
        public Int64? ZPERSON { get; set; }           // INTEGER
        public byte[] ZPERSONDATA { get; set; }           // BLOB
    }
}
