/*
 * A sidecar-file row that pairs nullable integer size, index and asset values with two double
 * dates and three name strings. Only Z_PK is non-nullable.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZSIDECARFILE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// ZCOMPRESSEDSIZE is a 32-bit int?, so its largest value is 2,147,483,647.
        /// </summary>
        public int? ZCOMPRESSEDSIZE { get; set; }
        public int? ZINDEX { get; set; }
        public int? ZASSET { get; set; }
        public int? Z23_ASSET { get; set; }
        public double? ZCAPTUREDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public string ZFILENAME { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
