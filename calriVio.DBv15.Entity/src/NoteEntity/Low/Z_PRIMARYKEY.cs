/*
 * Has the same shape as the newer-format Z_PRIMARYKEY: a non-nullable Z_ENT, a name, an optional
 * Z_SUPER and a 64-bit Z_MAX.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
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
