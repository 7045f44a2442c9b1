/*
 * Holds one link row: a ROWID, two nullable preferred person ids and a guid.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPersonLink
    {
        public long ROWID { get; set; } 
        public Nullable<long> PreferredImagePersonID { get; set; } 
        public Nullable<long> PreferredNamePersonID { get; set; } 
        public string guid { get; set; }
    }
}
