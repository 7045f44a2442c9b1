/*
 * Reads one adjustment row through SqlSugar by same-named columns. Z_PK is required and everything
 * else may be null.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZUNMANAGEDADJUSTMENT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZADJUSTMENTBASEIMAGEFORMAT { get; set; }
        public long? ZADJUSTMENTRENDERTYPES { get; set; }
        public long? ZASSETATTRIBUTES { get; set; }
        public double? ZADJUSTMENTTIMESTAMP { get; set; }
        /// <summary>
        /// The format identifier, the version and the two fingerprints are kept as strings exactly
        /// as stored, with no parsing or comparison here.
        /// </summary>
        public string ZADJUSTMENTFORMATIDENTIFIER { get; set; }
        public string ZADJUSTMENTFORMATVERSION { get; set; }
        public string ZEDITORLOCALIZEDNAME { get; set; }
        public string ZOTHERADJUSTMENTSFINGERPRINT { get; set; }
        public string ZSIMILARTOORIGINALADJUSTMENTSFINGERPRINT { get; set; }
        public string ZUUID { get; set; }
    }
}
