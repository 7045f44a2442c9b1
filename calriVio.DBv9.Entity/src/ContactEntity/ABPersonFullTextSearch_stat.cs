/*
 * Holds one stat row: an id and its raw, undecoded byte value.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonFullTextSearch_stat
    {
        public long id { get; set; }
        public Byte[] value { get; set; }
    }
}
