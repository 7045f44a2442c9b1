/*
 * Holds one ZNEXTID row. ZCOUNTER is nullable, so an unset counter is null, not 0.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class ZNEXTIDModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCOUNTER { get; set; }
    }
}
