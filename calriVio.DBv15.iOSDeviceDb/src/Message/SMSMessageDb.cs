/*
 * Reads, inserts and wipes the rows of a message database's eight tables: chats, handles,
 * messages, attachments, the three join tables linking them, and sqlite_sequence. Every read loads
 * a whole table through SqlSugar and maps the entity list to its model list with iOSEntityToModel.
 * Every write maps models back with ModelToiOSEntity. Join tables and sqlite_sequence are inserted
 * as one batch. Tables with a ROWID go through CycleInsert, or for single rows through an insert
 * that leaves ROWID for SQLite to assign and returns it. ClearTable empties all eight tables
 * inside one transaction, after ClearTrigger.
 */
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.DataAccessBase.Database;
using calriVio.DBv15.Entity.MessageEntity;
using calriVio.DB.iOSModel.MessageModel;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace calriVio.DBv15.iOSDeviceDb.Message
{
    public class SMSMessageDb : DbContext,IMessage,IDBBase
    {
        public SMSMessageDb(string dbPath) : base(dbPath, true) { }

        #region 清空sms_db表
        /// <summary>
        /// Being public, this is the member IDBBase.ClearTable maps to for this class, and it hides
        /// the DbContext ClearTable that ContactDb reaches with base.ClearTable. A call through a
        /// DbContext-typed reference still reaches the base version instead.
        /// </summary>
        public void ClearTable()
        {
            // Db.BeginTran and Db.CommitTran are the SqlSugar client's own transaction calls, so
            // the eight deletes commit together, and ClearTrigger runs inside that transaction
            // before any row is removed.
            Db.BeginTran();
            ClearTrigger();
            // A Deleteable with no Where removes every row. Emptying sqlite_sequence drops
            // SQLite's stored AUTOINCREMENT high-water marks, so any AUTOINCREMENT table here
            // restarts its ROWIDs from 1 once it is emptied as well.
            this.Db.Deleteable<calriVio.DBv15.Entity.MessageEntity.sqlite_sequence>().ExecuteCommand();
            this.Db.Deleteable<calriVio.DBv15.Entity.MessageEntity.chat_handle_join>().ExecuteCommand();
            this.Db.Deleteable<calriVio.DBv15.Entity.MessageEntity.handle>().ExecuteCommand();
            this.Db.Deleteable<calriVio.DBv15.Entity.MessageEntity.chat>().ExecuteCommand();
            this.Db.Deleteable<calriVio.DBv15.Entity.MessageEntity.chat_message_join>().ExecuteCommand();
            this.Db.Deleteable<calriVio.DBv15.Entity.MessageEntity.message>().ExecuteCommand();
            this.Db.Deleteable<calriVio.DBv15.Entity.MessageEntity.message_attachment_join>().ExecuteCommand();
            this.Db.Deleteable<calriVio.DBv15.Entity.MessageEntity.attachment>().ExecuteCommand();
            Db.CommitTran();
        }
        #endregion

        #region 获取字段
        public List<ChatModel> GetChat()
        {
            // Every getter loads the entire table unfiltered into memory before mapping, so cost
            // grows with table size.
            return iOSEntityToModel<List<ChatModel>>(Db.Queryable<chat>().ToList());
        }

        public List<Chat_Handle_JoinModel> GetChat_handle_Join()
        {
            return iOSEntityToModel<List<Chat_Handle_JoinModel>>(Db.Queryable<chat_handle_join>().ToList());
        }

        public List<HandleModel> GetHandle()
        {
            return iOSEntityToModel<List<HandleModel>>(Db.Queryable<handle>().ToList());
        }

        public List<MessageModel> GetMessage()
        {
            return iOSEntityToModel<List<MessageModel>>(Db.Queryable<message>().ToList());
        }

        public List<Sqlite_SequenceModel> GetSqlite_Sequence()
        {
            return iOSEntityToModel<List<Sqlite_SequenceModel>>(Db.Queryable<sqlite_sequence>().ToList());
        }


        public List<Chat_Message_JoinModel> GetChat_Message_Join()
        {
            return iOSEntityToModel<List<Chat_Message_JoinModel>>(Db.Queryable<chat_message_join>().ToList());

        }

        public List<Message_Attachment_JoinModel> GetMessage_Attachment_Join()
        {
            return iOSEntityToModel<List<Message_Attachment_JoinModel>>(Db.Queryable<message_attachment_join>().ToList());
        }

        public List<AttachmentModel> GetAttachment()
        {
            return iOSEntityToModel<List<AttachmentModel>>(Db.Queryable<attachment>().ToList());
        }

        #endregion

        #region 插入字段

        public long InsertSqlite_Sequence(List<Sqlite_SequenceModel> sequences)
        {
            // Insertable with a list sends the whole batch in one call and returns the number of
            // rows written, not their identities.
            return Db.Insertable<sqlite_sequence>(ModelToiOSEntity<List<sqlite_sequence>>(sequences)).ExecuteCommand();
        }

        public long InsertChat_handle_Join(List<Chat_Handle_JoinModel> handleJoins)
        {
            return Db.Insertable<chat_handle_join>(ModelToiOSEntity<List<chat_handle_join>>(handleJoins)).ExecuteCommand();
        }
        public long InsertHandle(List<HandleModel> handles)
        {
            // Tables that own a ROWID go through CycleInsert rather than one batch insert. The
            // handle, chat and attachment overloads pass neither a key selector nor a callback.
            return CycleInsert<HandleModel, handle>(handles);
        }
        public long InsertChat(List<ChatModel> chats)
        {
            return CycleInsert<ChatModel, chat>(chats);
        }
        public long InsertChat_Message_Join(List<Chat_Message_JoinModel> chat_sms_join)
        {
            return Db.Insertable<chat_message_join>(ModelToiOSEntity<List<chat_message_join>>(chat_sms_join)).ExecuteCommand();
        }
        public long InsertMessage(List<MessageModel> msgs, Action<long> action)
        {
            // Only the message insert forwards the caller's Action<long>. Its key selector is
            // null, unlike the Z_PK selectors CallHistoryDb passes.
            return CycleInsert<MessageModel, message>(msgs, null, action);
        }
        public long InsertMessage_Attachment_Join(List<Message_Attachment_JoinModel> sms_att_join)
        {
            return Db.Insertable<message_attachment_join>(ModelToiOSEntity<List<message_attachment_join>>(sms_att_join)).ExecuteCommand();
        }
        public long InsertAttachment(List<AttachmentModel> atts)
        {
            return CycleInsert<AttachmentModel, attachment>(atts);
        }
        
        public long InsertChat(ChatModel chatItem)
        {
            // IgnoreColumns keeps ROWID out of the INSERT so SQLite assigns it, and
            // ExecuteReturnBigIdentity returns that value as a long. For example, if the largest
            // ROWID present is 57, the new chat typically gets 58.
            return Db.Insertable(ModelToiOSEntity<chat>(chatItem)).IgnoreColumns(i => i.ROWID).ExecuteReturnBigIdentity();
        }
        public long InsertHandle(HandleModel handleItem)
        {
            return Db.Insertable(ModelToiOSEntity<handle>(handleItem)).IgnoreColumns(i => i.ROWID).ExecuteReturnBigIdentity();
        }
        public long InsertMessage(MessageModel msgItem)
        {
            return Db.Insertable(ModelToiOSEntity<message>(msgItem)).IgnoreColumns(i => i.ROWID).ExecuteReturnBigIdentity();
        }
        public long InsertAttachment(AttachmentModel attItem)
        {
            return Db.Insertable(ModelToiOSEntity<attachment>(attItem)).IgnoreColumns(i => i.ROWID).ExecuteReturnBigIdentity();
        }
        #endregion


        #region Idbase实现
        /// <summary>
        /// These explicit implementations only forward to DbContext. ClearTable has none because
        /// the public method above already satisfies the interface.
        /// </summary>
        void IDBBase.CheckPoint()
        {
            base.CheckPoint();
        }

        void IDBBase.CreateTrigger()
        {
            base.CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            base.ClearTrigger();    
        }

        void IDBBase.BeginTran()
        {
            base.BeginTran();
        }

        void IDBBase.CommitTran()
        {
            base.CommitTran();
        }

        void IDBBase.RollBackTrans()
        {
            base.RollBackTrans();
        }

        #endregion
    }
}
