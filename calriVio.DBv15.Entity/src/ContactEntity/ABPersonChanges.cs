/*
 * Change row for contacts with no key property. It carries a numeric PersonLink and the strings
 * LinkToPersonUUID and PersonLinkUUID, all nullable, and nothing here keeps them consistent.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonChanges {
        public int? record { get; set; }
        public int? type { get; set; }
        public int? sequence_number { get; set; }
        public int? Image { get; set; }
        public string ExternalIdentifier { get; set; }
        public int? StoreID { get; set; }
        public int? PersonLink { get; set; }
        public string guid { get; set; }
        public int? Changes { get; set; }
        public string LinkToPersonUUID { get; set; }
        public string PersonLinkUUID { get; set; }
    }
}
