/*
 * Maps a link table pairing two required integers, with Z_FOK_27ASSETS nullable.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_20ASSETS
    {
        public Int64 Z_20ALBUMS { get; set; }           // INTEGER
        public Int64 Z_27ASSETS { get; set; }           // INTEGER
        public Int64? Z_FOK_27ASSETS { get; set; }           // INTEGER
    }
}
