/*
 * Holds one segdir row: level and idx are required numbers, the block numbers may be null, and
 * root stays raw bytes.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonFullTextSearch_segdir
    {
        public long level { get; set; }
        public long idx { get; set; }
        public Nullable<long> start_block { get; set; }
        public Nullable<long> leaves_end_block { get; set; }
        public Nullable<long> end_block { get; set; }
        public Byte[] root { get; set; }
    }
}
