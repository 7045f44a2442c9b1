/*
 * Join row of two required keys plus a nullable Z_FOK_22ALBUMS value kept as stored.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_22ALBUMLISTS
    {
        public long Z_22ALBUMS { get; set; }
        public long Z_3ALBUMLISTS { get; set; }
        public long? Z_FOK_22ALBUMS { get; set; }
    }
}
