/*
 * Maps a table linking each node number to a nullable parent node number.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_RT_GenericAsset_boundedByRect_parent
    {
        public Int64 nodeno { get; set; }           // INTEGER PRIMARY KEY
        public Int64? parentnode { get; set; }
    }
}
