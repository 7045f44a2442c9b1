/*
 * Holds a single Z_CONTENT blob, with no key and no parsing.
 */
namespace calriVio.DBv15.Entity.CallHistoryEntity
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
