/*
 * Holds a metadata row: a non-nullable version, a UUID string and an undecoded plist blob.
 */
namespace calriVio.DBv15.Entity.NoteEntity.New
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
