/*
 * Row type for ZCOLORSPACE: a key, nullable Z_ENT and Z_OPT, and a color space name string.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZCOLORSPACE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZCOLORSPACENAME { get; set; }
    }
}
