/*
 * Holds one row with long keys, unlike the int keys of the other reminder state classes. ZOBJECT
 * and Z3_OBJECT are separate long? fields, and nothing here links them to ZREMCDOBJECTModel.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ZREMCKCLOUDSTATEModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCURRENTLOCALVERSION { get; set; }
        public long? ZINCLOUD { get; set; }
        public long? ZLATESTVERSIONSYNCEDTOCLOUD { get; set; }
        public long? ZOBJECT { get; set; }
        public long? Z3_OBJECT { get; set; }
        public double? ZLOCALVERSIONDATE { get; set; }
    }
}
