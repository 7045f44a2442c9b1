/*
 * Holds one Z_CONTENT value as raw bytes, and nothing here decodes them.
 */
namespace calriVio.DBv9.Entity.ContactEntity
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
