/*
 * Row with no key that records a consumed entity by class, id and change id for a
 * client_identifier; every numeric field may be null.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ClientCursorConsumed {
        public int? store_id { get; set; }
        public int? consumed_entity_class { get; set; }
        public int? consumed_entity_id { get; set; }
        public int? consumed_change_id { get; set; }
        public int? sequence_number { get; set; }
        public string client_identifier { get; set; }
    }
}
