/*
 * Each join row is made up of two required keys and a nullable Z_FOK_30ASSETS value.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_23ASSETS
    {
        public long Z_23ALBUMS { get; set; }
        public long Z_30ASSETS { get; set; }
        public long? Z_FOK_30ASSETS { get; set; }
    }
}
