/*
 * Holds one store row: a nullable ZACCOUNT number plus external-identifier, name and sync-anchor
 * strings.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ZSTORE
   {
        public ZSTORE()
        {

        }
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZACCOUNT { get; set; }
		public string ZEXTERNALIDENTIFIER { get; set; }
		public string ZNAME { get; set; }
		public string ZSYNCANCHOR { get; set; }
	}
}
