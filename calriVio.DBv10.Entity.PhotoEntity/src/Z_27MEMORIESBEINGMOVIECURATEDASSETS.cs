/*
 * Maps a two-column link table. Both integers are non-nullable, so neither side can be null.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_27MEMORIESBEINGMOVIECURATEDASSETS
    {
        public Int64 Z_27MOVIECURATEDASSETS { get; set; }           // INTEGER
        public Int64 Z_32MEMORIESBEINGMOVIECURATEDASSETS { get; set; }           // INTEGER
    }
}
