/*
 * One adjustment row giving an edit's format, version, editor name and fingerprints. All columns
 * but Z_PK may be null, so readers must handle missing values.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class ZUNMANAGEDADJUSTMENT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZADJUSTMENTBASEIMAGEFORMAT { get; set; }
        public long? ZASSETATTRIBUTES { get; set; }
        /// <summary>
        /// The timestamp is kept as a raw double, not a DateTime.
        /// </summary>
        public double? ZADJUSTMENTTIMESTAMP { get; set; }
        public string ZADJUSTMENTFORMATIDENTIFIER { get; set; }
        public string ZADJUSTMENTFORMATVERSION { get; set; }
        public string ZEDITORLOCALIZEDNAME { get; set; }
        public string ZOTHERADJUSTMENTSFINGERPRINT { get; set; }
        public string ZSIMILARTOORIGINALADJUSTMENTSFINGERPRINT { get; set; }
        public string ZUUID { get; set; }
    }
}
