/*
 * Holds one transaction row using int where the voice memo version uses long.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ATRANSACTIONModel
    {
        public int  Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZAUTHORTS { get; set; }
        public int? ZBUNDLEIDTS { get; set; }
        public int? ZCONTEXTNAMETS { get; set; }
        public int? ZPROCESSIDTS { get; set; }
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        public byte[] ZQUERYGEN { get; set; }
    }
}
