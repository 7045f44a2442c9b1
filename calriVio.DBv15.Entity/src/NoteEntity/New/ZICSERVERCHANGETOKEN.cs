/*
 * Holds one server change-token row. The token is an opaque byte array, stored with owner and zone
 * name strings and nullable account and scope numbers.
 */
namespace calriVio.DBv15.Entity.NoteEntity.New
{
    public class ZICSERVERCHANGETOKEN
   {
        public ZICSERVERCHANGETOKEN()
        {

        }

		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		public int? ZDATABASESCOPE { get; set; }
		public int? ZACCOUNT { get; set; }
		public string ZOWNERNAME { get; set; }
		public string ZZONENAME { get; set; }
		public byte[] ZCKSERVERCHANGETOKENDATA { get; set; }
	}
}
