/*
 * Join row linking two required long keys, with no other columns mapped.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_1KEYWORDS
    {
        public long Z_1ASSETATTRIBUTES { get; set; }
        public long Z_34KEYWORDS { get; set; }
    }
}
