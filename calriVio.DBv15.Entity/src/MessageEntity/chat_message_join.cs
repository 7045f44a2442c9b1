/*
 * Links a chat to a message. Unlike the handle link, both ids are non-nullable.
 */
namespace calriVio.DBv15.Entity.MessageEntity
{
    public class chat_message_join
   {
        public chat_message_join()
        {

        }

		public int chat_id { get; set; }
		public int message_id { get; set; }
		public long? message_date { get; set; }
	}
}
