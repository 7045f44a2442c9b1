/*
 * Links a chat to a handle. Both ids are nullable here.
 */
namespace calriVio.DBv15.Entity.MessageEntity
{
    public class chat_handle_join
   {
        public chat_handle_join()
        {

        }
		public int? chat_id { get; set; }
		public int? handle_id { get; set; }
	}
}
