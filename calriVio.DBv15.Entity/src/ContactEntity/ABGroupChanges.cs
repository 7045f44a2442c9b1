/*
 * Change row for groups with no key property; record, type and sequence_number are all nullable
 * ints.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABGroupChanges {
        public int? record {get;set;}
        public int? type {get;set;}
        public int? sequence_number {get;set;}
        public string ExternalIdentifier {get;set;}
        public int? StoreID {get;set;}
        public string guid {get;set;}
    }
}
