/*
 * Link row of two required keys and one optional value.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class Z_15ASSETS
    {
        public long Z_15ALBUMS { get; set; }
        public long Z_22ASSETS { get; set; }
        public long? Z_FOK_22ASSETS { get; set; }
    }
}
