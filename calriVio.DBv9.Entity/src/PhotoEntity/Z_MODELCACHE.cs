/*
 * Single blob column, carried as raw bytes with no key column.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
