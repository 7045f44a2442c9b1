/*
 * A moment-list row holding nullable integer levels, indexes and states, three double dates, three
 * title strings, a UUID and one raw byte blob. Only Z_PK is required.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZMOMENTLIST
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZGENERATIONTYPE { get; set; }
        public int? ZGRANULARITYLEVEL { get; set; }
        public int? ZREVERSELOCATIONDATAISVALID { get; set; }
        public int? ZSORTINDEX { get; set; }
        public int? ZTRASHEDSTATE { get; set; }
        /// <summary>
        /// The three dates are double?, so fractional values survive, and none of them is compared
        /// with another.
        /// </summary>
        public double? ZENDDATE { get; set; }
        public double? ZREPRESENTATIVEDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public string ZTITLE { get; set; }
        public string ZTITLE2 { get; set; }
        public string ZTITLE3 { get; set; }
        public string ZUUID { get; set; }
        public byte[] ZREVERSELOCATIONDATA { get; set; }
    }
}
