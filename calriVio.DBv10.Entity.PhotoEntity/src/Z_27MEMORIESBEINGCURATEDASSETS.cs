/*
 * Maps a two-column link table whose columns are both required integers.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_27MEMORIESBEINGCURATEDASSETS
    {
        public Int64 Z_27CURATEDASSETS { get; set; }           // INTEGER
        public Int64 Z_32MEMORIESBEINGCURATEDASSETS { get; set; }           // INTEGER
    }
}
