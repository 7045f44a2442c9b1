/*
 * Segment-directory shadow row keyed by level and idx; the block numbers are nullable ints and
 * root stays a raw byte[].
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonFullTextSearch_segdir {
        public ABPersonFullTextSearch_segdir() {}
        public int level { get; set; }
        public int idx { get; set; }
        public int? start_block { get; set; }
        public int? leaves_end_block { get; set; }
        public int? end_block { get; set; }
        public byte[] root { get; set; }
    }
}
