/*
 * Maps ZMOMENTLIBRARY with only its key and two nullable integers, so reading a row returns
 * nothing else.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZMOMENTLIBRARY
    {
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
    }
}
