/*
 * Holds one note-data row: a nullable ZNOTE number, the raw ZDATA blob, and its crypto vector and
 * tag blobs, none of which are decoded here.
 */
namespace calriVio.DBv15.Entity.NoteEntity.New
{
    public class ZICNOTEDATA
   {
		public ZICNOTEDATA()
        {

        }	

		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZNOTE { get; set; }
		public byte[] ZCRYPTOINITIALIZATIONVECTOR { get; set; }
		public byte[] ZCRYPTOTAG { get; set; }
		public byte[] ZDATA { get; set; }
	}
}
