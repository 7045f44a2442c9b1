/*
 * One row of Z_PRIMARYKEY, the iOS 15 reminder store's last key given out per entity.
 */
namespace calriVio.DBv15.Entity.ReminderEntity
{
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
