/*
 * Per-entity row keyed by a required Z_ENT; the name, Z_SUPER and Z_MAX may be null.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
