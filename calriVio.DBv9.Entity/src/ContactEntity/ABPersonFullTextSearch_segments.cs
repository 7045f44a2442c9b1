/*
 * Holds one stored block: a blockid and its raw, undecoded bytes.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonFullTextSearch_segments
    {
        public long blockid { get; set; }
        public Byte[] block { get; set; }
    }
}
