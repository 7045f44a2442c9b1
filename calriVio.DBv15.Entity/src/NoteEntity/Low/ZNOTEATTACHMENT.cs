/*
 * Holds one attachment row of the older format: a nullable ZNOTE number plus content-id, file-name
 * and MIME-type strings.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ZNOTEATTACHMENT
   {
        public ZNOTEATTACHMENT()
        {

        }

		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZNOTE { get; set; }
		public string ZCONTENTID { get; set; }
		public string ZFILENAME { get; set; }
		public string ZMIMETYPE { get; set; }
	}
}
