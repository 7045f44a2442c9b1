/*
 * Holds one row of the ATRANSACTION table, one property per column. Z_PK is the only non-nullable
 * value, so the rest can carry NULL as null rather than as 0.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    /// <summary>
    /// table：ATRANSACTION
    /// </summary>
    public class ATRANSACTIONModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZAUTHORTS { get; set; }
        public long? ZBUNDLEIDTS { get; set; }
        public long? ZCONTEXTNAMETS { get; set; }
        public long? ZPROCESSIDTS { get; set; }
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        /// <summary>
        /// Raw bytes held as a byte array; this class never reads or decodes them.
        /// </summary>
        public byte[] ZQUERYGEN { get; set; }


    }
}
