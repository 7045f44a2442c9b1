/*
 * Row type for Z_PRIMARYKEY; here Z_ENT is non-nullable, unlike the Z_ENT columns of the other row
 * types.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
