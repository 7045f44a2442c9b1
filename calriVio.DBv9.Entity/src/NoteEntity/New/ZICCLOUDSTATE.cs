/*
 * Cloud-state row with version counters and one date. ZCLOUDSYNCINGOBJECT and
 * Z3_CLOUDSYNCINGOBJECT are distinct columns, and each is mapped separately.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICCLOUDSTATE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCURRENTLOCALVERSION { get; set; }
        public long? ZINCLOUD { get; set; }
        public long? ZLATESTVERSIONSYNCEDTOCLOUD { get; set; }
        public long? ZCLOUDSYNCINGOBJECT { get; set; }
        public long? Z3_CLOUDSYNCINGOBJECT { get; set; }
        public double? ZLOCALVERSIONDATE { get; set; }

    }
}
