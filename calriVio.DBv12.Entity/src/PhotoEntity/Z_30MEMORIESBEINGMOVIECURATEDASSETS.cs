/*
 * Join row made only of two required long keys.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_30MEMORIESBEINGMOVIECURATEDASSETS
    {
        public long Z_30MOVIECURATEDASSETS { get; set; }
        public long Z_37MEMORIESBEINGMOVIECURATEDASSETS { get; set; }
    }
}
