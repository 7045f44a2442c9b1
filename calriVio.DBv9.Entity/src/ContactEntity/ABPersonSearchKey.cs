/*
 * Holds one search-key row: a nullable person_id and two raw byte keys.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonSearchKey
    {
        public Nullable<long> person_id { get; set; }
        public Byte[] SearchKey { get; set; } 
        public Byte[] NameOnlySearchKey { get; set; }
    }
}
