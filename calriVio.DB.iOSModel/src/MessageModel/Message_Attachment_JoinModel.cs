/*
 * Pairs one message_id with one attachment_id; both are plain long, so neither can be null and
 * both are 0 until set.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
    public class Message_Attachment_JoinModel
    {
        public long message_id
        {
            get;
            set;
        }
        public long attachment_id
        {
            get;
            set;
        }
    }
}
