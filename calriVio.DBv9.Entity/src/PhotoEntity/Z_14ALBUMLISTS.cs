/*
 * A link row pairing two required key columns, plus one optional column.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class Z_14ALBUMLISTS
    {
        public long Z_14ALBUMS { get; set; }
        public long Z_3ALBUMLISTS { get; set; }
        public long? Z_FOK_14ALBUMS { get; set; }
    }
}
