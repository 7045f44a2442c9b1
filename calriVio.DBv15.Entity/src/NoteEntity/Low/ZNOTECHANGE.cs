/*
 * Holds one note-change row: nullable change-type and store numbers, and three note-id blobs for
 * integer, server and server-int ids, all kept as raw bytes.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ZNOTECHANGE
   {
        public ZNOTECHANGE()
        {

        }
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZCHANGETYPE { get; set; }
		public int? ZSTORE { get; set; }
		public byte[] ZNOTEINTEGERIDS { get; set; }
		public byte[] ZNOTESERVERIDS { get; set; }
		public byte[] ZNOTESERVERINTIDS { get; set; }
	}
}
