/*
 * Link row keyed by ROWID; both preferred-person IDs are nullable ints that are not checked
 * against ABPerson here.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonLink {
        public int ROWID { get; set; }
        public int? PreferredImagePersonID { get; set; }
        public int? PreferredNamePersonID { get; set; }
        public string guid { get; set; }
    }
}
