/*
 * Row with nullable parent_id and key ints and a string value; it has no key property.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABMultiValueEntry {
        public int? parent_id { get; set; }
        public int? key { get; set; }
        public string value { get; set; }
    }
}
