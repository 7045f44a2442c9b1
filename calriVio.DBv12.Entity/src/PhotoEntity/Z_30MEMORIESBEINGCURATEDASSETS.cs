/*
 * Join row of two required long keys with no primary key property.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_30MEMORIESBEINGCURATEDASSETS
    {
        public long Z_30CURATEDASSETS { get; set; }
        public long Z_37MEMORIESBEINGCURATEDASSETS { get; set; }
    }
}
