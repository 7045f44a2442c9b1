/*
 * Cursor row keyed by ROWID; the sequence number is an int? and the timestamp a double?, so each
 * is read separately.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ClientCursor {
        public int ROWID { get; set; }
        public int? store_id { get; set; }
        public int? latest_consumed_sequence_number { get; set; }
        public double? latest_consumed_timestamp { get; set; }
        public string client_identifier { get; set; }
    }
}
