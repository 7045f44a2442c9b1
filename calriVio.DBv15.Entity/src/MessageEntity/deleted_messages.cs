/*
 * Holds one deleted-message row: an int key and a guid string.
 */
namespace calriVio.DBv15.Entity.MessageEntity
{
    public class deleted_messages
   {
        public deleted_messages()
        {

        }
		public int ROWID { get; set; }
		public string guid { get; set; }
	}
}
