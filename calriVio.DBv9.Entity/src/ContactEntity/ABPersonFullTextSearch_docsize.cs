/*
 * Pairs a docid with its size value, kept as raw, undecoded bytes.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonFullTextSearch_docsize
    {
        public long docid { get; set; }
        public Byte[] size { get; set; }
    }
}
