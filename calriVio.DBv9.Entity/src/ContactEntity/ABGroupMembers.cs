/*
 * Holds one membership row: a non-nullable UID plus nullable group_id, member_type and member_id,
 * none of them checked.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABGroupMembers
    {
        public long UID { get; set; }
        public Nullable<long> group_id { get; set; } 
        public Nullable<long> member_type { get; set; } 
        public Nullable<long> member_id { get; set; }
    }
}
