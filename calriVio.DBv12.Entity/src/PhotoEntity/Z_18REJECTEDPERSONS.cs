/*
 * Join row of two required long keys, neither of which may be null.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_18REJECTEDPERSONS
    {
        public long Z_18REJECTEDFACES { get; set; }
        public long Z_42REJECTEDPERSONS { get; set; }
    }
}
