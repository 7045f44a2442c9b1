/*
 * Segment shadow row: a non-nullable blockid and its undecoded block bytes.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonFullTextSearch_segments {
        public ABPersonFullTextSearch_segments() {}
        public int blockid { get; set; }
        public byte[] block { get; set; }
    }
}
