/*
 * Row type for ZASSETANALYSISSTATE. It carries both a numeric ZASSET pair and a ZASSETUUID string,
 * and these are separate columns that nothing here keeps in step.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZASSETANALYSISSTATE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZANALYSISSTATE { get; set; }
        public long? ZWORKERFLAGS { get; set; }
        public long? ZWORKERTYPE { get; set; }
        public long? ZASSET { get; set; }
        public long? Z30_ASSET { get; set; }
        /// <summary>
        /// Three nullable doubles, one of them a sort token stored as a double.
        /// </summary>
        public double? ZIGNOREUNTILDATE { get; set; }
        public double? ZLASTIGNOREDDATE { get; set; }
        public double? ZSORTTOKEN { get; set; }
        public string ZASSETUUID { get; set; }
    }
}
