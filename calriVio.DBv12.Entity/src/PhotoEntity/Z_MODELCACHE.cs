/*
 * Maps a one-column table: a raw Z_CONTENT blob with no key property.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
