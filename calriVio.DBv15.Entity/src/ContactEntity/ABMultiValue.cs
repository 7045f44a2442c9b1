/*
 * Multi-value row keyed by UID; label is an int, not text, while value and guid are strings.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABMultiValue {
        public int UID { get; set; }
        public int? record_id { get; set; }
        public int? property { get; set; }
        public int? identifier { get; set; }
        public int? label { get; set; }
        public string value { get; set; }
        public string guid { get; set; }
    }
}
