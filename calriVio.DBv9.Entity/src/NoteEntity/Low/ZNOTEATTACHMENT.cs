/*
 * Attachment row of the older notes layout: content id, file name and MIME type, plus a nullable
 * ZNOTE number.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class ZNOTEATTACHMENT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZNOTE { get; set; }
        public string ZCONTENTID { get; set; }
        public string ZFILENAME { get; set; }
        public string ZMIMETYPE { get; set; }
    }
}
