/*
 * Maps Z_MODELCACHE, a table read as a single blob column kept as raw bytes.
 */
namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }           // BLOB
    }
}
