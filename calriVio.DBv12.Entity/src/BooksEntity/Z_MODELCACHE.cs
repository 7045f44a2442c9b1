/*
 * A single blob column, Z_CONTENT, returned as raw bytes.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.BooksEntity
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
