/*
 * Holds one property row: a string key with a raw byte value that is not interpreted here.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class ZPROPERTY
   {
        public ZPROPERTY()
        {

        }
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public string ZPROPERTYKEY { get; set; }
		public byte[] ZPROPERTYVALUE { get; set; }
	}
}
