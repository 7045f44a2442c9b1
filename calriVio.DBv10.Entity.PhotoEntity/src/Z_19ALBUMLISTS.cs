/*
 * Maps a link table of two required integers plus a nullable Z_FOK_19ALBUMS column.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_19ALBUMLISTS
    {
        public Int64 Z_19ALBUMS { get; set; }           // INTEGER
        public Int64 Z_3ALBUMLISTS { get; set; }           // INTEGER
        public Int64? Z_FOK_19ALBUMS { get; set; }           // INTEGER
    }
}
