/*
 * Holds one cloud resource row: int? sizes, flags and counts, double? dates left unconverted, and
 * string path and identifier columns. Only Z_PK is non-nullable.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZCLOUDRESOURCE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCLOUDLOCALSTATE { get; set; }
        /// <summary>
        /// ZFILESIZE is an int?, so it can hold at most 2,147,483,647; a larger size cannot be
        /// represented in this property.
        /// </summary>
        public int? ZFILESIZE { get; set; }
        public int? ZHEIGHT { get; set; }
        public int? ZISAVAILABLE { get; set; }
        public int? ZISLOCALLYAVAILABLE { get; set; }
        public int? ZPREFETCHCOUNT { get; set; }
        public int? ZSOURCETYPE { get; set; }
        public int? ZTYPE { get; set; }
        public int? ZWIDTH { get; set; }
        /// <summary>
        /// ZASSET (an int?) and ZASSETUUID (a string) are both kept, with no check that they agree.
        /// </summary>
        public int? ZASSET { get; set; }
        public int? ZCLOUDMASTER { get; set; }
        public double? ZDATECREATED { get; set; }
        public double? ZLASTONDEMANDDOWNLOADDATE { get; set; }
        public double? ZLASTPREFETCHDATE { get; set; }
        public double? ZPRUNEDAT { get; set; }
        public string ZASSETUUID { get; set; }
        public string ZFILEPATH { get; set; }
        public string ZFINGERPRINT { get; set; }
        public string ZITEMIDENTIFIER { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
