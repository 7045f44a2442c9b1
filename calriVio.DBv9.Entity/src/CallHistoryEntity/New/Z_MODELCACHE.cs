/*
 * Holds one Z_CONTENT value as raw, undecoded bytes.
 */
namespace calriVio.DBv9.Entity.CallHistoryEntity.New
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
