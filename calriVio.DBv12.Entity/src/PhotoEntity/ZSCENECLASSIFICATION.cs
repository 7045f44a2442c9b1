/*
 * Maps one scene-classification row. ZSCENEIDENTIFIER and ZASSETATTRIBUTES are nullable numbers,
 * and ZCONFIDENCE is a nullable double read exactly as stored.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZSCENECLASSIFICATION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZSCENEIDENTIFIER { get; set; }
        public long? ZASSETATTRIBUTES { get; set; }
        public double? ZCONFIDENCE { get; set; }
    }
}
