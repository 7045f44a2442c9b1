/*
 * Holds one model-cache row, which has only a raw content blob and no key property.
 */
namespace calriVio.DBv15.Entity.NoteEntity.New
{
    public class Z_MODELCACHE
   {
        public Z_MODELCACHE()
        {

        }

		public byte[] Z_CONTENT { get; set; }
	}
}
