/*
 * One sidecar-file row with file names, a type identifier, a size, an index and dates. All columns
 * but Z_PK may be null.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class ZSIDECARFILE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCOMPRESSEDSIZE { get; set; }
        public long? ZINDEX { get; set; }
        public long? ZASSET { get; set; }
        public long? Z22_ASSET { get; set; }
        /// <summary>
        /// Both dates are raw doubles with no conversion here, so callers must convert them.
        /// </summary>
        public double? ZCAPTUREDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public string ZFILENAME { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
