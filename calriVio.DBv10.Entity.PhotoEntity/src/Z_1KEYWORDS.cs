/*
 * Maps a link table in which each row is one pair of required integers.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_1KEYWORDS
    {
        public Int64 Z_1ASSETATTRIBUTES { get; set; }           // INTEGER
        public Int64 Z_30KEYWORDS { get; set; }           // INTEGER
    }
}
