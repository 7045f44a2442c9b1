/*
 * Holds one model-cache row, a single blob column with no key property.
 */
namespace calriVio.DBv15.Entity.BooksEntity
{
    /// <summary>
    /// This class represents an entity of the Core Data entity <b>Z_MODELCACHE</b>
    /// </summary>
    public class Z_MODELCACHE
    {
        /// <summary>
        /// Opaque bytes, not parsed here.
        /// </summary>
        public byte[] Z_CONTENT { get; set; }
    }
}
