/*
 * Maps the ZKEYWORD table by class and property name. Each row is a key with a nullable title
 * string.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZKEYWORD
    {
        public Int64 Z_PK { get; set; }           // INTEGER
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public string ZTITLE { get; set; }           // VARCHAR
    }
}
