/*
 * One person row. Z_PK is the only column that can't be null, and the rest may be.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class ZPERSON
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZFULLNAME { get; set; }
        public string ZPERSONUUID { get; set; }
    }
}
