/*
 * Holds one transaction row. Each string field, such as ZAUTHOR, has a long? counterpart with the
 * TS suffix, and the two are set independently.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class ATRANSACTIONModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZAUTHORTS { get; set; }
        public long? ZBUNDLEIDTS { get; set; }
        public long? ZCONTEXTNAMETS { get; set; }
        public long? ZPROCESSIDTS { get; set; }
        /// <summary>
        /// ZTIMESTAMP is a double here, as in the reminder ATRANSACTIONModel.
        /// </summary>
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        public byte[] ZQUERYGEN { get; set; }

    }
}
