/*
 * Metadata row: an int Z_VERSION, a Z_UUID string and an unparsed Z_PLIST blob.
 */
namespace calriVio.DBv15.Entity.CallHistoryEntity
{
    public class Z_METADATA
    {
        public int Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
