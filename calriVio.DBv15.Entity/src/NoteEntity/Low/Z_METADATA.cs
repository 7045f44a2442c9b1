/*
 * Has the same shape as the newer-format metadata row: a version, a UUID string and a plist blob.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class Z_METADATA
   {
        public Z_METADATA()
        {

        }

		public int Z_VERSION { get; set; }
		public string Z_UUID { get; set; }
		public byte[] Z_PLIST { get; set; }
	}
}
