/*
 * Statistics shadow row: an int id and a raw byte[] value.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonFullTextSearch_stat {
        public ABPersonFullTextSearch_stat() {}
        public int id { get; set; }
        public byte[] value { get; set; }
    }
}
