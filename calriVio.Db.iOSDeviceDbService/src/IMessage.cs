using System;
using System.Collections.Generic;
using calriVio.DB.iOSModel.MessageModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader and writer of a backup's sms.db.
    /// </summary>
    public interface IMessage : IDBBase
    {
        List<ChatModel> GetChat();

        List<Chat_Handle_JoinModel> GetChat_handle_Join();

        List<HandleModel> GetHandle();

        List<MessageModel> GetMessage();

        List<Sqlite_SequenceModel> GetSqlite_Sequence();

        List<Chat_Message_JoinModel> GetChat_Message_Join();

        List<Message_Attachment_JoinModel> GetMessage_Attachment_Join();

        List<AttachmentModel> GetAttachment();

        long InsertSqlite_Sequence(List<Sqlite_SequenceModel> sequences);

        long InsertChat_handle_Join(List<Chat_Handle_JoinModel> handleJoins);

        long InsertHandle(List<HandleModel> handles);

        long InsertChat(List<ChatModel> chats);

        long InsertChat_Message_Join(List<Chat_Message_JoinModel> chat_sms_join);

        long InsertMessage(List<MessageModel> msgs, Action<long> action);

        long InsertMessage_Attachment_Join(List<Message_Attachment_JoinModel> sms_att_join);

        long InsertAttachment(List<AttachmentModel> atts);

        long InsertChat(ChatModel chatItem);

        long InsertHandle(HandleModel handleItem);

        long InsertMessage(MessageModel msgItem);

        long InsertAttachment(AttachmentModel attItem);
    }
}
