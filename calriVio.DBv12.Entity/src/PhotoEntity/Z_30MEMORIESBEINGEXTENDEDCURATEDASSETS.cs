/*
 * Each row pairs two non-nullable long keys and carries nothing else.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_30MEMORIESBEINGEXTENDEDCURATEDASSETS
    {
        public long Z_30EXTENDEDCURATEDASSETS { get; set; }
        public long Z_37MEMORIESBEINGEXTENDEDCURATEDASSETS { get; set; }
    }
}
