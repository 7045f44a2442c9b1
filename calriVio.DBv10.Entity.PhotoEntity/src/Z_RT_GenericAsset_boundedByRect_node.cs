/*
 * Maps a table of node numbers, each with a raw data blob that nothing here parses.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_RT_GenericAsset_boundedByRect_node
    {
        public Int64 nodeno { get; set; }           // INTEGER PRIMARY KEY
        public byte[] data { get; set; }           // BLOB
    }
}
