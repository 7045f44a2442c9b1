/*
 * Holds one model-cache row that has only a raw content blob.
 */
namespace calriVio.DBv15.Entity.NoteEntity.Low
{
    public class Z_MODELCACHE
   {
        public Z_MODELCACHE()
        {

        }

		public byte[] Z_CONTENT { get; set; }
	}
}
