/*
 * Maps one cloud-state row. The version counters are nullable longs, ZLOCALVERSIONDATE is a raw
 * double, and Z_PK is the only required value.
 */
namespace calriVio.DBv12.Entity.NoteEntity.New
{
    public class ZICCLOUDSTATE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCURRENTLOCALVERSION { get; set; }
        public long? ZINCLOUD { get; set; }
        public long? ZLATESTVERSIONSYNCEDTOCLOUD { get; set; }
        /// <summary>
        /// ZCLOUDSYNCINGOBJECT and Z2_CLOUDSYNCINGOBJECT are separate nullable columns, both read
        /// as stored.
        /// </summary>
        public long? ZCLOUDSYNCINGOBJECT { get; set; }
        public long? Z2_CLOUDSYNCINGOBJECT { get; set; }
        public double? ZLOCALVERSIONDATE { get; set; }
    }
}
