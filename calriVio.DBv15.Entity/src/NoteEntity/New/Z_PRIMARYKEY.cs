/*
 * Holds a row keyed by a non-nullable Z_ENT, with a name string, an optional Z_SUPER and a
 * nullable 64-bit Z_MAX.
 */
namespace calriVio.DBv15.Entity.NoteEntity.New
{
    public class Z_PRIMARYKEY
   {
        public Z_PRIMARYKEY()
        {

        }

		public int Z_ENT { get; set; }
		public string Z_NAME { get; set; }
		public int? Z_SUPER { get; set; }
		public long? Z_MAX { get; set; }
	}
}
