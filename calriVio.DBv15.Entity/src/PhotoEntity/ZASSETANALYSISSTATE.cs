/*
 * Holds one analysis state row with ZASSET as a bare int? and ZASSETUUID as a string; nothing here
 * checks that the two agree or that either is set.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZASSETANALYSISSTATE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZANALYSISSTATE { get; set; }
        public int? ZWORKERFLAGS { get; set; }
        public int? ZWORKERTYPE { get; set; }
        public int? ZASSET { get; set; }
        public double? ZIGNOREUNTILDATE { get; set; }
        public double? ZLASTIGNOREDDATE { get; set; }
        public float? ZSORTTOKEN { get; set; }
        public string ZASSETUUID { get; set; }
    }
}
