/*
 * A single string value with no key, so rows with equal values can't be told apart.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABMultiValueEntryKey {
        public string value { get; set; }
    }
}
