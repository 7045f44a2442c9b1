/*
 * Maps Z_PRIMARYKEY. Z_ENT is the required key, and Z_NAME, Z_SUPER and Z_MAX may be null.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_PRIMARYKEY
    {
        public Int64 Z_ENT { get; set; }           // INTEGER PRIMARY KEY
        public string Z_NAME { get; set; }           // VARCHAR
        public Int64? Z_SUPER { get; set; }           // INTEGER
        public Int64? Z_MAX { get; set; }           // INTEGER
    }
}
