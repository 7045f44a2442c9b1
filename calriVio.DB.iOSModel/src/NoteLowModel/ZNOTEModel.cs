/*
 * Holds one ZNOTE row of the older notes format: integer flags and IDs, two date doubles, and text
 * columns such as ZTITLE and ZSUMMARY.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class ZNOTEModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCONTAINSCJK { get; set; }
        public long? ZCONTENTTYPE { get; set; }
        public long? ZDELETEDFLAG { get; set; }
        public long? ZEXTERNALFLAGS { get; set; }
        public long? ZEXTERNALSEQUENCENUMBER { get; set; }
        public long? ZEXTERNALSERVERINTID { get; set; }
        public long? ZINTEGERID { get; set; }
        public long? ZISBOOKKEEPINGENTRY { get; set; }
        /// <summary>
        /// ZBODY and ZSTORE are plain nullable integers; no related row is looked up or held here.
        /// </summary>
        public long? ZBODY { get; set; }
        public long? ZSTORE { get; set; }
        /// <summary>
        /// Both dates are nullable doubles copied as given, with no conversion in this class.
        /// </summary>
        public double? ZCREATIONDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZGUID { get; set; }
        public string ZSERVERID { get; set; }
        public string ZSUMMARY { get; set; }
        public string ZTITLE { get; set; }
    }
}
