/*
 * Row keyed by a non-nullable Z_ENT; Z_MAX is a 64-bit long?, unlike the int columns in the other
 * call-history records.
 */
namespace calriVio.DBv15.Entity.CallHistoryEntity {
    public class Z_PRIMARYKEY {
        public int Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public int? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
