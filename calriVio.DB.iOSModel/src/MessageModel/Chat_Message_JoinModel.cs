/*
 * Links a chat to a message. Both IDs are non-nullable and default to 0.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
    public class Chat_Message_JoinModel
    {
        public long chat_id { get; set; }
        public long message_id { get; set; }
        public long? message_date { get; set; }
    }
}
