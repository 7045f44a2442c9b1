/*
 * Same single-string shape as ABMultiValueEntryKey, with no key property.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABMultiValueLabel {
        public string value { get; set; }
    }
}
