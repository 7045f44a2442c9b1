/*
 * Minimal highlight-collection record: a required Z_PK plus nullable start and end dates as raw
 * doubles, a title and a UUID string.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZPHOTOSHIGHLIGHTCOLLECTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public double? ZENDDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public string ZTITLE { get; set; }
        public string ZUUID { get; set; }
    }
}
