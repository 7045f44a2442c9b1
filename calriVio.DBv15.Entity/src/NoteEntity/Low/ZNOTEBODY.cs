/*
 * Holds one note-body row: content and external-reference strings, a raw external-representation
 * blob and a nullable ZOWNER number.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ZNOTEBODY
   {
        public ZNOTEBODY()
        {

        }
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZOWNER { get; set; }
		public string ZCONTENT { get; set; }
		public string ZEXTERNALCONTENTREF { get; set; }
		public byte[] ZEXTERNALREPRESENTATION { get; set; }
	}
}
