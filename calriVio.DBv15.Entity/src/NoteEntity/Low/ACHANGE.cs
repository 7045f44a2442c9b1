/*
 * Holds one change-log row: nullable change-type, entity, entity-key and transaction numbers, plus
 * a ZCOLUMNS blob kept as raw bytes.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ACHANGE
   {
        public ACHANGE()
        {

        }
	
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZCHANGETYPE { get; set; }
		public int? ZENTITY { get; set; }
		public int? ZENTITYPK { get; set; }
		public int? ZTRANSACTIONID { get; set; }
		public byte[] ZCOLUMNS { get; set; }
	}
}
