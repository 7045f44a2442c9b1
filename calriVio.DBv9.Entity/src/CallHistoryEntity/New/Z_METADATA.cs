/*
 * Holds a required Z_VERSION, a Z_UUID string and Z_PLIST raw bytes.
 */
namespace calriVio.DBv9.Entity.CallHistoryEntity.New
{
    public class Z_METADATA
    {
        public int Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
