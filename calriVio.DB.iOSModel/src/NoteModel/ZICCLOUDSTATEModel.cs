/*
 * Holds one ZICCLOUDSTATE row: a key plus nullable version, flag and link integers.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class ZICCLOUDSTATEModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCURRENTLOCALVERSION { get; set; }
        public long? ZINCLOUD { get; set; }
        public long? ZLATESTVERSIONSYNCEDTOCLOUD { get; set; }
        public long? ZCLOUDSYNCINGOBJECT { get; set; }
        public long? Z2_CLOUDSYNCINGOBJECT { get; set; }
        /// <summary>
        /// This is the only non-integer column. It is a nullable double, so an unset date is null,
        /// not 0.
        /// </summary>
        public double? ZLOCALVERSIONDATE { get; set; }
    }
}
