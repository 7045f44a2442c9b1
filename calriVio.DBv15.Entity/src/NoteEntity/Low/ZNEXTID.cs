/*
 * Holds one counter row. ZCOUNTER is nullable, so an unset counter reads as null, not zero.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ZNEXTID
   {
        public ZNEXTID()
        {

        }
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZCOUNTER { get; set; }
	}
}
