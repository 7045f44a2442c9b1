/*
 * Holds one row of the moment-list table. SqlSugar binds it by name, so the class and property
 * names must match the table and columns exactly.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class ZMOMENTLIST
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZGENERATIONTYPE { get; set; }
        public long? ZGRANULARITYLEVEL { get; set; }
        public long? ZREVERSELOCATIONDATAISVALID { get; set; }
        public long? ZSORTINDEX { get; set; }
        public long? ZTRASHEDSTATE { get; set; }
        /// <summary>
        /// Dates stay raw doubles, and nothing here converts them.
        /// </summary>
        public double? ZENDDATE { get; set; }
        public double? ZREPRESENTATIVEDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public byte[] ZREVERSELOCATIONDATA { get; set; }
        public string ZTITLE { get; set; }
        public string ZTITLE2 { get; set; }
        public string ZTITLE3 { get; set; }
        public string ZUUID { get; set; }
    }
}
