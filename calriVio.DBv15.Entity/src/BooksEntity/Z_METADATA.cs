/*
 * Holds the single store-metadata row: a schema version, the store's UUID, and the raw plist blob,
 * which is left undecoded.
 */
namespace calriVio.DBv15.Entity.BooksEntity
{
    /// <summary>
    /// This class represents an entity of the Core Data entity <b>Z_METADATA</b>
    /// </summary>
    public class Z_METADATA
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        /// <summary>
        /// Kept as raw bytes; reading it needs a property-list parser.
        /// </summary>
        public byte[] Z_PLIST { get; set; }
    }
}
