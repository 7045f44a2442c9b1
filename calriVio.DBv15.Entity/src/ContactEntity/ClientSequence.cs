/*
 * Row pairing a client_identifier with a nullable sequence_number and a double? save_timestamp.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ClientSequence {
        public int? sequence_number { get; set; }
        public string client_identifier { get; set; }
        public double? save_timestamp { get; set; }
    }
}
