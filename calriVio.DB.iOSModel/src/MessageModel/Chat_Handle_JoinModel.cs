/*
 * One row linking a chat to a handle; both IDs are nullable here.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
   public class Chat_Handle_JoinModel
    {
        public long? chat_id { get; set; }
        public long? handle_id { get; set; }
    }
}
