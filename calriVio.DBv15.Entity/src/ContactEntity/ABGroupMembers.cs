/*
 * Membership row keyed by UID rather than ROWID; group_id, member_type and member_id may each be
 * null.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABGroupMembers {
        public int UID { get; set; }
        public int? group_id { get; set; }
        public int? member_type { get; set; }
        public int? member_id { get; set; }
    }
}
