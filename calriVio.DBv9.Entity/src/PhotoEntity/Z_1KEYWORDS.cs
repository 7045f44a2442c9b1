/*
 * Link row of two required key columns and no Z_PK.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class Z_1KEYWORDS
    {
        public long Z_1ASSETATTRIBUTES { get; set; }
        public long Z_25KEYWORDS { get; set; }
    }
}
