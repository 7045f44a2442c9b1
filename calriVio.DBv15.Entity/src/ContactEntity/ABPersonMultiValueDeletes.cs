/*
 * Deletion row with no key. It holds the numeric record_id and identifier along with the string
 * forms record_uid and identifier_uid, all nullable.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonMultiValueDeletes {
        public int? record_id { get; set; }
        public int? property_id { get; set; }
        public int? identifier { get; set; }
        public int? sequence_number { get; set; }
        public string record_uid { get; set; }
        public string identifier_uid { get; set; }
    }
}
