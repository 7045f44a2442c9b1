/*
 * Maps a table linking each rowid to a nullable node number.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_RT_GenericAsset_boundedByRect_rowid
    {
        public Int64 rowid { get; set; }           // INTEGER PRIMARY KEY
        public Int64? nodeno { get; set; }           // INTEGER
    }
}
