/*
 * Maps a second two-column link table of the same shape: both columns are non-nullable integers,
 * with no key property.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_15REJECTEDPERSONSNEEDINGFACECROPS
    {
        public Int64 Z_15REJECTEDFACESNEEDINGFACECROPS { get; set; }           // INTEGER
        public Int64 Z_36REJECTEDPERSONSNEEDINGFACECROPS { get; set; }           // INTEGER
    }
}
