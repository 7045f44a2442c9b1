/*
 * Join row pairing two required long keys, with no other mapped columns.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_30SUGGESTIONSBEINGKEYASSETS
    {
        public long Z_30KEYASSETS { get; set; }
        public long Z_50SUGGESTIONSBEINGKEYASSETS { get; set; }
    }
}
