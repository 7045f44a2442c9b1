/*
 * Maps one sidecar-file row through SqlSugar by matching property names to column names. Only Z_PK
 * must be present.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZSIDECARFILE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// ZCOMPRESSEDSIZE is a nullable long, so sizes beyond the int range still fit, and null
        /// means no size was recorded.
        /// </summary>
        public long? ZCOMPRESSEDSIZE { get; set; }
        public long? ZINDEX { get; set; }
        public long? ZPTPTRASHEDSTATE { get; set; }
        public long? ZASSET { get; set; }
        public long? Z30_ASSET { get; set; }
        public double? ZCAPTUREDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public string ZFILENAME { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
