/*
 * One row of ZREMCKCLOUDSTATE, the iCloud sync state of an object of the iOS 15 reminder store.
 */
namespace calriVio.DBv15.Entity.ReminderEntity
{
    public class ZREMCKCLOUDSTATE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCURRENTLOCALVERSION { get; set; }
        public long? ZINCLOUD { get; set; }
        public long? ZLATESTVERSIONSYNCEDTOCLOUD { get; set; }
        public long? ZOBJECT { get; set; }
        public long? Z5_OBJECT { get; set; }
        public double? ZLOCALVERSIONDATE { get; set; }
    }
}
