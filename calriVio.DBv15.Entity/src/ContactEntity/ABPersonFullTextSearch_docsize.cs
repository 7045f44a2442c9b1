/*
 * Shadow-table row: a docid and a size blob of per-column token counts, left undecoded here.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonFullTextSearch_docsize {
        public ABPersonFullTextSearch_docsize() {}
        public int docid { get; set; }
        public byte[] size { get; set; }
    }
}
