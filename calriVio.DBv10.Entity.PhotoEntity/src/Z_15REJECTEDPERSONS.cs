/*
 * Maps a two-column link table. Both columns are non-nullable Int64, so each row always pairs two
 * numbers.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_15REJECTEDPERSONS
    {
        public Int64 Z_15REJECTEDFACES { get; set; }           // INTEGER
        public Int64 Z_36REJECTEDPERSONS { get; set; }           // INTEGER
    }
}
