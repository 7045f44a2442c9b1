/*
 * Holds one row that pairs a key with a single name string, which may be null.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ATRANSACTIONSTRING
   {
        public ATRANSACTIONSTRING()
        {

        }

		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public string ZNAME { get; set; }
	}
}
