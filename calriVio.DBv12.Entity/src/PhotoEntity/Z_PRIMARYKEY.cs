/*
 * Each row pairs a required Z_ENT number with a name string, while Z_SUPER and Z_MAX are nullable
 * longs.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
