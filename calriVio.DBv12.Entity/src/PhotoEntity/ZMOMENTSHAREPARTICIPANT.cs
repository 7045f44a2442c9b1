/*
 * Maps one participant row by same-named columns. Its contact fields are plain strings that may be
 * null, so callers must check them before use.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZMOMENTSHAREPARTICIPANT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZSTATUS { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZMOMENTSHARE { get; set; }
        public string ZEMAILADDRESS { get; set; }
        public string ZPHONENUMBER { get; set; }
        public string ZUSERIDENTIFIER { get; set; }
        public string ZUUID { get; set; }
    }
}
