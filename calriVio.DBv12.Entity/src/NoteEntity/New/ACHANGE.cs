/*
 * Maps one change row. ZENTITY, ZENTITYPK and ZTRANSACTIONID are nullable numbers, and ZCOLUMNS
 * stays an undecoded byte array.
 */
namespace calriVio.DBv12.Entity.NoteEntity.New
{
    public class ACHANGE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCHANGETYPE { get; set; }
        public long? ZENTITY { get; set; }
        public long? ZENTITYPK { get; set; }
        public long? ZTRANSACTIONID { get; set; }
        public byte[] ZCOLUMNS { get; set; }
    }
}
