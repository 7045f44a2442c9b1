/*
 * Transfers text-message data into a target device database, either from a source message database
 * or from converted chat objects. CloneDataBaseTables empties the target and copies every table as
 * it is. InsertDataBaseTables merges inside one transaction by building row-id maps for chats,
 * then handles, messages and attachments, each step feeding the next. InsertUniversalToDataBase
 * takes SMSChatModel objects and reuses matching chats, handles and attachments in the target. It
 * builds any missing attributedBody bytes and lays out attachment paths under randomly named
 * directories. Progress counters and the attachment collections inherited from DALBase are updated
 * along the way, and per-message outcomes go to ResultDataManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.DB.iOSModel.MessageModel;
using System.Diagnostics;
using calriVio.Db.iOSDeviceDbService;
using MessageModel = calriVio.DB.iOSModel.MessageModel.MessageModel;
using AttachmentModel = calriVio.DB.iOSModel.MessageModel.AttachmentModel;
using SmsMessageModel = calriVio.Core.Backup.Model.MessageModel;
using SmsAttachmentModel = calriVio.Core.Backup.Model.AttachmentModel;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Message
{
    /// <summary>
    /// Holds both databases plus the message lists loaded by InsertDataBaseTables, which
    /// Makemessage reads later. The byte fields are fixed templates that CreateAttribute reads but
    /// never changes.
    /// </summary>
    class MessageDAL : DALBase
    {
        /// <summary>
        /// Every write goes to this database, and it is the one rolled back on failure.
        /// </summary>
        IMessage _tarMessageDb;
        /// <summary>
        /// Null when the target-only constructor is used.
        /// </summary>
        IMessage _sorMessageDb;
        /// <summary>
        /// Loaded at the start of InsertDataBaseTables and read by Makemessage, so Makemessage must
        /// run after that load.
        /// </summary>
        List<MessageModel> souMessageList;
        List<MessageModel> tarMessageList;
        /// <summary>
        /// Service given to a newly created handle when the chat carries no HandleService.
        /// </summary>
        string handleService = "SMS";
        /// <summary>
        /// Fixed prefix that CreateAttribute writes before the length prefix and the UTF-8 text of
        /// a message body.
        /// </summary>
        byte[] header = new byte[] { 4, 11, 115, 116, 114, 101, 97, 109, 116, 121, 112, 101, 100, 129, 232, 3, 132, 1, 64, 132, 132, 132, 25, 78, 83, 77, 117, 116, 97, 98, 108, 101, 65, 116, 116, 114, 105, 98, 117, 116, 101, 100, 83, 116, 114, 105, 110, 103, 0, 132, 132, 18, 78, 83, 65, 116, 116, 114, 105, 98, 117, 116, 101, 100, 83, 116, 114, 105, 110, 103, 0, 132, 132, 8, 78, 83, 79, 98, 106, 101, 99, 116, 0, 133, 146, 132, 132, 132, 15, 78, 83, 77, 117, 116, 97, 98, 108, 101, 83, 116, 114, 105, 110, 103, 1, 132, 132, 8, 78, 83, 83, 116, 114, 105, 110, 103, 1, 149, 132, 1, 43 };
        /// <summary>
        /// Trailing run that CreateAttribute copies after the text. Index 6 is replaced by the
        /// character-count prefix. In the attachment form, index 29 becomes 0x02, index 34 is
        /// dropped, and indices 35 to 100 (the last 66 of its 101 bytes) follow the attachment
        /// GUID.
        /// </summary>
        byte[] bottom = new byte[] { 134, 132, 2, 105, 73, 1, 5, 146, 132, 132, 132, 12, 78, 83, 68, 105, 99, 116, 105, 111, 110, 97, 114, 121, 0, 149, 132, 1, 105, 1, 146, 132, 152, 152, 29, 95, 95, 107, 73, 77, 77, 101, 115, 115, 97, 103, 101, 80, 97, 114, 116, 65, 116, 116, 114, 105, 98, 117, 116, 101, 78, 97, 109, 101, 134, 146, 132, 132, 132, 8, 78, 83, 78, 117, 109, 98, 101, 114, 0, 132, 132, 7, 78, 83, 86, 97, 108, 117, 101, 0, 149, 132, 1, 42, 132, 155, 155, 0, 134, 134, 134 };
        /// <summary>
        /// Written just before the attachment GUID's UTF-8 bytes in an attachment body.
        /// </summary>
        byte[] attaGuidConst = new byte[] { 34, 95, 95, 107, 73, 77, 70, 105, 108, 101, 84, 114, 97, 110, 115, 102, 101, 114, 71, 85, 73, 68, 65, 116, 116, 114, 105, 98, 117, 116, 101, 78, 97, 109, 101, 134, 146, 132, 152, 152, 36 };
        /// <summary>
        /// Written right after the attachment GUID, before the tail copied from bottom.
        /// </summary>
        byte[] attaAppentConst = new byte[] { 134, 146, 132, 152, 152, 29 };

        /// <summary>
        /// Both databases are needed for CloneDataBaseTables' copy and for InsertDataBaseTables'
        /// merge.
        /// </summary>
        internal MessageDAL(IMessage sourceDb, IMessage targetDb)
        {
            _tarMessageDb = targetDb;
            _sorMessageDb = sourceDb;

        }
        /// <summary>
        /// With the source left null, InsertUniversalToDataBase works normally, and
        /// CloneDataBaseTables only recreates triggers and checkpoints.
        /// </summary>
        internal MessageDAL(IMessage targetDb)
        {
            _tarMessageDb = targetDb;
        }
        /// <summary>
        /// Replaces the target's message tables with the source rows as they are, without any id
        /// mapping. Returns true when the target is null, since nothing is attempted then.
        /// </summary>
        internal override bool CloneDataBaseTables()
        {
            try
            {
                if (_tarMessageDb != null)
                {
                    if (_sorMessageDb != null)
                    {
                        // ClearTable runs before any insert, so the copy starts from an emptied
                        // target.
                        _tarMessageDb.ClearTable();
                        List<MessageModel> sms = _sorMessageDb.GetMessage();
                        // TotalCount is the source message count. The InsertMessage callback
                        // raises TransferdCount as rows go in, and SuccessCount is set from it
                        // once every table has been copied.
                        TotalCount = sms.Count;
                        _tarMessageDb.InsertChat_handle_Join(_sorMessageDb.GetChat_handle_Join());
                        _tarMessageDb.InsertHandle(_sorMessageDb.GetHandle());
                        _tarMessageDb.InsertChat(_sorMessageDb.GetChat());
                        _tarMessageDb.InsertChat_Message_Join(_sorMessageDb.GetChat_Message_Join());

                        // The callback stores each progress value reported by InsertMessage in
                        // TransferdCount.
                        _tarMessageDb.InsertMessage(sms, (p) =>
                        {
                            TransferdCount = p;
                        });


                        // Attachment rows and their joins are copied after the messages.
                        // GetSourceAttchs then records each attachment's filename in
                        // attachmentFiles.
                        _tarMessageDb.InsertMessage_Attachment_Join(_sorMessageDb.GetMessage_Attachment_Join());
                        _tarMessageDb.InsertAttachment(_sorMessageDb.GetAttachment());
                        _tarMessageDb.InsertSqlite_Sequence(_sorMessageDb.GetSqlite_Sequence());
                        GetSourceAttchs(_sorMessageDb);
                        SuccessCount = TransferdCount;
                    }
                    // Runs even without a source, so a target-only instance still restores
                    // triggers and checkpoints.
                    _tarMessageDb.CreateTrigger();
                    _tarMessageDb.CheckPoint();
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failure anywhere in the copy rolls back, traces the exception and returns
                // false.
                _tarMessageDb.RollBackTrans();
                Trace.TraceError(string.Format("Insert DateBase Error :{0}", ex));
            }
            return false;
        }

        /// <summary>
        /// Adds each source attachment's filename, unchanged, to attachmentFiles. A null or empty
        /// attachment list adds nothing.
        /// </summary>
        private void GetSourceAttchs(IMessage smsDbs)
        {
            var atts = smsDbs.GetAttachment();
            if (atts != null && atts.Any())
            {
                atts.ForEach(p =>
                {
                    attachmentFiles.Add(p.filename);
                });
            }
        }

        /// <summary>
        /// Merges source into target inside one transaction, with triggers removed while rows go in
        /// and recreated before commit. The steps must run in this order: chats first, then handles
        /// (which need the chat map), then messages (which need both maps and the lists loaded
        /// here), then attachments (which need the message map). Any exception rolls everything
        /// back and returns false.
        /// </summary>
        internal override bool InsertDataBaseTables()
        {
            try
            {
                _tarMessageDb.BeginTran();
                _tarMessageDb.ClearTrigger();
                // Both lists feed Makemessage. The target list is read before any insert, so
                // messages added during this run are never matched against one another by guid.
                souMessageList = _sorMessageDb.GetMessage();
                tarMessageList = _tarMessageDb.GetMessage();
                TotalCount = souMessageList.Count;

                Dictionary<long, long> chatidMap = new Dictionary<long, long>();
                // MakeChat replaces this dictionary through its out parameter.
                MakeChat(_sorMessageDb, _tarMessageDb, out chatidMap);
                //////////////////handle/////////chat_hanle////////////
                //chat_handle_join table


                Dictionary<long, long> handleidMap = new Dictionary<long, long>();
                var chat_handle = MakeHandle(_sorMessageDb, _tarMessageDb, chatidMap, out handleidMap);
                _tarMessageDb.InsertChat_handle_Join(chat_handle);

                /////////////message/////////////////
                Dictionary<long, long> massegeidMap = new Dictionary<long, long>();
                var chat_message = Makemessage(_sorMessageDb, _tarMessageDb, chatidMap, handleidMap, out massegeidMap);
                _tarMessageDb.InsertChat_Message_Join(chat_message);

                /////////////attachment///////////////////
                List<string> attachidMap = new List<string>();
                var message_attach = MakeAttach(_sorMessageDb, _tarMessageDb, massegeidMap, out attachidMap);
                // Replaces, rather than extends, whatever attachmentFiles held, using the paths
                // MakeAttach rewrote.
                attachmentFiles = attachidMap;
                _tarMessageDb.InsertMessage_Attachment_Join(message_attach);

                // Triggers return and the transaction commits only after every join row is in,
                // followed by a checkpoint.
                _tarMessageDb.CreateTrigger();
                _tarMessageDb.CommitTran();
                _tarMessageDb.CheckPoint();
                return true;
            }
            catch (Exception ex)
            {
                _tarMessageDb.RollBackTrans();
                  Trace.TraceError( string.Format("Insert DateBase Error :{0}", ex));
            }
            return false;
        }
        /// <summary>
        /// Maps each source chat ROWID to a target ROWID. A target chat with the same
        /// chat_identifier and service_name is reused; otherwise the source chat is inserted and
        /// the returned ROWID is taken. For example, source chat 5 matching target chat 12 gives 5
        /// → 12. A repeated source ROWID makes Dictionary.Add throw, which rolls the merge back.
        /// </summary>
        private void MakeChat(IMessage soure, IMessage target, out Dictionary<long, long> dic)
        {
            ///make chatidmap
            dic = new Dictionary<long, long>();

            var sourechat = soure.GetChat();
            // The target chat list is read once, so chats inserted by this loop are not in it when
            // later source chats are compared.
            var tarchat = target.GetChat();
            foreach (var chatitem in sourechat)
            {
                var exist = tarchat.Find(p => p.chat_identifier == chatitem.chat_identifier && p.service_name == chatitem.service_name);
                if (exist != null)
                {
                    dic.Add(chatitem.ROWID, exist.ROWID);
                }
                else
                    dic.Add(chatitem.ROWID, target.InsertChat(chatitem));

            }

        }
        /// <summary>
        /// Maps source handle ROWIDs to target ones and returns the chat–handle join rows the
        /// target still lacks. A handle is taken only when it has a source join row whose chat is
        /// in chatidMap. Other handles get no entry, and a message pointing at one is given
        /// handle_id 0 by Makemessage.
        /// </summary>
        private List<Chat_Handle_JoinModel> MakeHandle(IMessage _sorMessageDb, IMessage _tarMessageDb, Dictionary<long, long> chatidMap, out Dictionary<long, long> handleidMap)
        {
            var resChathandleJoinModel = new List<Chat_Handle_JoinModel>();

            handleidMap = new Dictionary<long, long>();
            // Despite the names, souchat_handle_join and tarchat_handle_join hold handle rows,
            // while souchat_handle and tarchat_handle hold chat–handle join rows.
            var souchat_handle_join = _sorMessageDb.GetHandle();
            var souchat_handle = _sorMessageDb.GetChat_handle_Join();
            var tarchat_handle_join = _tarMessageDb.GetHandle();
            var tarchat_handle = _tarMessageDb.GetChat_handle_Join();
            foreach (var handleitem in souchat_handle_join)
            {
                //find original
                var handlejoin = souchat_handle.Find(p => p.handle_id == handleitem.ROWID);
                // Only the first join row of a handle is used, so a handle shared by several chats
                // is linked here to the first of them only.
                if (handlejoin != null)
                {
                    //chatidmap has chat id ro chat handle join.
                    if (chatidMap.Keys.Any(p => p == handlejoin.chat_id))
                    {
                        // An existing target handle must match on both id and service. It is
                        // reused, and only a missing chat link is added.
                        var exist = tarchat_handle_join.Find(p => p.id == handleitem.id && p.service == handleitem.service);
                        if (exist != null)
                        {
                            handleidMap[handleitem.ROWID] = exist.ROWID;
                            if (!tarchat_handle.Any(p => p.handle_id == exist.ROWID && p.chat_id == chatidMap[handlejoin.chat_id.Value]))
                            {
                                resChathandleJoinModel.Add(new Chat_Handle_JoinModel() { chat_id = chatidMap[handlejoin.chat_id.Value], handle_id = exist.ROWID });
                            }
                        }
                        else
                        {
                            // An unmatched handle is inserted, and its new ROWID is linked to the
                            // mapped chat.
                            handleidMap[handleitem.ROWID] = _tarMessageDb.InsertHandle(handleitem);
                            resChathandleJoinModel.Add(new Chat_Handle_JoinModel() { chat_id = chatidMap[handlejoin.chat_id.Value], handle_id = handleidMap[handleitem.ROWID] });
                        }

                    }
                }
            }


            return resChathandleJoinModel;
        }
        /// <summary>
        /// Walks every source message, counting each one in TransferdCount, and returns new
        /// chat–message join rows. It fills massegeidMap, which maps source message ROWIDs to
        /// target ones for MakeAttach. Messages with empty text or no source chat join are skipped
        /// with no map entry, so their attachments are not carried over.
        /// </summary>
        private List<Chat_Message_JoinModel> Makemessage(IMessage _sorMessageDb, IMessage _tarMessageDb, Dictionary<long, long> chatidMap, Dictionary<long, long> handleidMap, out Dictionary<long, long> massegeidMap)
        {
            var resMessageJoinModel = new List<Chat_Message_JoinModel>();
            massegeidMap = new Dictionary<long, long>();
            var sourechat_message = _sorMessageDb.GetChat_Message_Join();
            var tarchat_message = _tarMessageDb.GetChat_Message_Join();
            foreach (var messsageitem in souMessageList)
            {
                TransferdCount++;
                if (string.IsNullOrEmpty(messsageitem.text))
                { continue; }
                var messagejoin = sourechat_message.Find(p => p.message_id == messsageitem.ROWID);
                if (messagejoin != null)
                {
                    // Matching is by guid against the target messages loaded before this merge.
                    var exist = tarMessageList.Find(p => p.guid == messsageitem.guid);
                    if (exist != null)
                    {
                        // When the guid clashes but the text differs, and the text does not
                        // contain the checked character, the message is treated as a different one
                        // and inserted under a new upper-case GUID.
                        if (!messsageitem.text.Contains("￼") && !messsageitem.text.Equals(exist.text))
                        {
                            messsageitem.guid = Guid.NewGuid().ToString().ToUpper();
                            messsageitem.handle_id = MapHandleId(handleidMap, (long)messsageitem.handle_id);
                            massegeidMap[messsageitem.ROWID] = _tarMessageDb.InsertMessage(messsageitem);
                            SuccessCount++;
                            resMessageJoinModel.Add(new Chat_Message_JoinModel() { chat_id = chatidMap[messagejoin.chat_id], message_id = massegeidMap[messsageitem.ROWID], message_date = messsageitem.date });
                        }
                        else
                        {
                            // Otherwise the target already has this message, and it is only linked
                            // to the mapped chat if that link is missing. tarchat_message is
                            // updated so a later duplicate does not queue the same link twice. The
                            // outcome is recorded as Fail with the existing text.
                            if (!tarchat_message.Any(p => p.chat_id == chatidMap[messagejoin.chat_id] && p.message_id == exist.ROWID))
                            {
                                var item = new Chat_Message_JoinModel() { chat_id = chatidMap[messagejoin.chat_id], message_id = exist.ROWID, message_date = messsageitem.date };
                                resMessageJoinModel.Add(item);
                                tarchat_message.Add(item);
                            }
                            calriVio.Utilities.PTApplication.ResultDataManager.Instance.Record(
                                              calriVio.Utilities.PTApplication.TransmissionType.SMS,
                                              calriVio.Utilities.PTApplication.EnumTransferResult.Fail,
                                              exist.text);
                            massegeidMap[messsageitem.ROWID] = exist.ROWID;
                        }
                    }
                    else
                    {
                        // handle_id is rewritten through handleidMap, and a handle that MakeHandle
                        // did not map becomes 0.
                        messsageitem.handle_id = MapHandleId(handleidMap, (long)messsageitem.handle_id);
                        massegeidMap[messsageitem.ROWID] = _tarMessageDb.InsertMessage(messsageitem);
                        SuccessCount++;
                        // A new message gets a join row to the mapped chat, carrying the source
                        // message date.
                        resMessageJoinModel.Add(new Chat_Message_JoinModel() { chat_id = chatidMap[messagejoin.chat_id], message_id = massegeidMap[messsageitem.ROWID], message_date = messsageitem.date });
                    }
                }
            }
            resMessageJoinModel.GroupBy(p => p.chat_id);
            return resMessageJoinModel;
        }

        /// <summary>
        /// Returns the target handle ROWID for a source handle, or 0 when it has no entry.
        /// </summary>
        private static long MapHandleId(Dictionary<long, long> handleidMap, long handleId)
        {
            long mapped;
            return handleidMap.TryGetValue(handleId, out mapped) ? mapped : 0;
        }
        /// <summary>
        /// For each mapped message, finds the source attachments joined to its source ROWID. It
        /// reuses a target attachment with the same guid or inserts the source one, and returns the
        /// message–attachment join rows to add. Every attachment handled also has its filename
        /// added to attachidMap with "/var/mobile" replaced by "~". For example,
        /// "/var/mobile/Library/SMS/Attachments/ab/x.jpg" becomes
        /// "~/Library/SMS/Attachments/ab/x.jpg".
        /// </summary>
        private List<Message_Attachment_JoinModel> MakeAttach(IMessage _sorMessageDb, IMessage _tarMessageDb, Dictionary<long, long> massegeidMap, out List<string> attachidMap)
        {
            //attach_message_join
            //attachment
            var resMessageAttachmentJoinModel = new List<Message_Attachment_JoinModel>();
            attachidMap = new List<string>();
            var sourcetAttachment = _sorMessageDb.GetAttachment();
            var sourcetMessage_Attachment = _sorMessageDb.GetMessage_Attachment_Join();

            var tarAttachment = _tarMessageDb.GetAttachment();
            var tarMessage_Attachment = _tarMessageDb.GetMessage_Attachment_Join();
            foreach (var messageidKV in massegeidMap)
            {
                // First collects the attachment ids joined to the source message, then the source
                // attachments with those ROWIDs.
                var attrsourceoldjoin = sourcetAttachment.FindAll(q => sourcetMessage_Attachment.FindAll(p => p.message_id.Equals(messageidKV.Key)).Select(p => p.attachment_id).Contains(q.ROWID));
                foreach (var item in attrsourceoldjoin)
                {
                    var exist = tarAttachment.Find(p => p.guid == item.guid);
                    if (exist != null)
                    {
                        if (!tarMessage_Attachment.Any(p => p.message_id == messageidKV.Value && p.attachment_id == exist.ROWID))
                        {
                            resMessageAttachmentJoinModel.Add(new Message_Attachment_JoinModel() { message_id = messageidKV.Value, attachment_id = exist.ROWID });
                        }
                    }
                    else
                    {
                        // original_guid takes the source guid before the insert.
                        item.original_guid = item.guid;
                        try
                        {
                            // If the insert throws, the exception is swallowed and no join row is
                            // added, but the filename below is still listed.
                            resMessageAttachmentJoinModel.Add(new Message_Attachment_JoinModel() { message_id = messageidKV.Value, attachment_id = _tarMessageDb.InsertAttachment(item) });
                        }
                        catch (Exception)
                        {

                        }
                    }
                    attachidMap.Add(item.filename.Replace("/var/mobile", "~"));
                }
            }

            return resMessageAttachmentJoinModel;
        }

        /// <summary>
        /// Inserts converted chat objects in one transaction, with triggers removed during the
        /// inserts. Any exception, including a failed run-time member lookup, rolls back and
        /// returns false.
        /// </summary>
        internal override bool InsertUniversalToDataBase(List<object> datas)
        {
            var result = false;
            try
            {
                _tarMessageDb.BeginTran();
                _tarMessageDb.ClearTrigger();
                CreateDbChatModel(datas);
                _tarMessageDb.CreateTrigger();
                _tarMessageDb.CommitTran();
                _tarMessageDb.CheckPoint();
                result = true;
            }
            catch (Exception ex)
            {
                _tarMessageDb.RollBackTrans();
                Trace.TraceError("insert message error: " + ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Routes each item to the chat and message inserts. An SMSChatModel is used directly; any
        /// other object is read through its RiginalData member at run time. An existing target chat
        /// with the same guid is reused and its already-present messages are marked not to insert;
        /// otherwise a new chat is created. The returned list stays empty.
        /// </summary>
        private List<ChatModel> CreateDbChatModel(List<object> datas)
        {
            var resultList = new List<ChatModel>();
            if (datas != null)
            {
                // Target state is read once. Messages inserted in this run are not added to these
                // lists, while handles and attachments are added through the shared lists passed
                // to InsertMessageTable.
                var oldMsgList = _tarMessageDb.GetMessage();
                var oldChathandle = _tarMessageDb.GetChat_handle_Join();
                var exitchats = _tarMessageDb.GetChat();
                var oldHandlelist = _tarMessageDb.GetHandle();
                var oldAttlist = _tarMessageDb.GetAttachment();
                // Holds the GUIDs of chats created in this call. A later SMSChatModel with one of
                // them is recorded as Duplicate and skipped. A guid that matched an existing
                // target chat is not added here, so a repeat of it is merged again.
                List<string> lstChatWorkIds = new List<string>();
                foreach (var data in datas)
                {
                    if (data is SMSChatModel)
                    {
                        SMSChatModel smsChatModel = (SMSChatModel)data;
                        if (!string.IsNullOrEmpty(lstChatWorkIds.FirstOrDefault(p => p.Equals(smsChatModel.ChatGuid))))
                        {
                            calriVio.Utilities.PTApplication.ResultDataManager.Instance.Record(
                                              calriVio.Utilities.PTApplication.TransmissionType.SMS,
                                              calriVio.Utilities.PTApplication.EnumTransferResult.Duplicate,
                                              smsChatModel);
                            Trace.TraceWarning(string.Format("guid <{0}> is exists,", smsChatModel));
                            continue;
                        }
                        var existChat = exitchats.Find(p => p.guid.Equals(smsChatModel.ChatGuid));
                        long newChatID = 0;
                        if (existChat != null)
                        {
                            newChatID = existChat.ROWID;
                            var handles = oldChathandle.FindAll(p => p.chat_id.Equals(existChat.ROWID)).Select(p => p.handle_id);
                            // Existing messages are found through the handles linked to the chat,
                            // not through the chat itself.
                            var existMessage = oldMsgList.FindAll(p => handles.Contains(p.handle_id));
                            foreach (var smsItem in smsChatModel.MsgModelList)
                            {
                                // A message counts as present when both its text hash and its date
                                // match. A null MsgText gives a null hash, which never equals the
                                // existing text's hash. For example, the same text on the same
                                // date sets isInsert to false, and the message is later recorded
                                // as Fail.
                                var exist = existMessage.Find(p => p.text != null && p.text.GetHashCode().Equals(smsItem.MsgText?.GetHashCode()) && (p.date.GetValueOrDefault().Equals(smsItem.MsgDate)));
                                if (exist != null)
                                {
                                    smsItem.isInsert = false;
                                }
                            }
                        }
                        else
                        {
                            lstChatWorkIds.Add(smsChatModel.ChatGuid);
                            newChatID = InsertChatTable(smsChatModel);
                        }
                        // TotalCount includes every message of the chat, even those marked not to
                        // insert.
                        TotalCount += smsChatModel.MsgModelList.Count;
                        InsertMessageTable(oldHandlelist, oldAttlist, smsChatModel, newChatID);
                        
                    }
                    else
                    {
                        // Bound at run time through Microsoft.CSharp, so an object without
                        // RiginalData throws RuntimeBinderException, which
                        // InsertUniversalToDataBase catches. A RiginalData that is not an
                        // SMSChatModel is ignored, and this branch has no Duplicate check.
                        dynamic dynamicData = data;
                        var originalData = dynamicData.RiginalData;
                        if (originalData is SMSChatModel)
                        {
                            SMSChatModel chatItem = originalData as SMSChatModel;
                            var existChat = exitchats.Find(p => p.guid.Equals(chatItem.ChatGuid));
                            long newChatID = 0;
                            if (existChat != null)
                            {
                                newChatID = existChat.ROWID;
                                var handles = oldChathandle.FindAll(p => p.chat_id.Equals(existChat.ROWID)).Select(p => p.handle_id);
                                var existMessage = oldMsgList.FindAll(p => handles.Contains(p.handle_id));
                                foreach (var smsItem in chatItem.MsgModelList)
                                {
                                    var exist = existMessage.Find(p => p.text != null && p.text.GetHashCode().Equals(smsItem.MsgText?.GetHashCode()) && (p.date.GetValueOrDefault().Equals(smsItem.MsgDate)));
                                    if (exist != null)
                                    {
                                        smsItem.isInsert = false;
                                    }
                                }
                            }
                            else
                            {
                                newChatID = InsertChatTable(chatItem);
                            }
                            TotalCount += chatItem.MsgModelList.Count;
                            InsertMessageTable(oldHandlelist, oldAttlist, chatItem, newChatID);
                        }
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Inserts one chat's messages with their handles, attributedBody and attachments, then
        /// adds the chat–handle and chat–message joins in two batches at the end. tarhandles and
        /// taratts are shared across chats and grow as rows are inserted, so later chats reuse
        /// those rows.
        /// </summary>
        private void InsertMessageTable(List<HandleModel> tarhandles, List<AttachmentModel> taratts, SMSChatModel chatItem, long NewChatID)
        {
            List<Chat_Message_JoinModel> messageJoinList = new List<Chat_Message_JoinModel>();
            List<Chat_Handle_JoinModel> listHandleJoin = new List<Chat_Handle_JoinModel>();
            // Join rows are reread from the target for each chat, so links added for earlier chats
            // in this call are seen.
            var oldChathandle = _tarMessageDb.GetChat_handle_Join();

            foreach (var smsItem in chatItem.MsgModelList)
            {
                TransferdCount++;
                // Messages marked as already present count as transferred and are recorded as
                // Fail, but nothing is inserted for them.
                if (!smsItem.isInsert)
                {
                    calriVio.Utilities.PTApplication.ResultDataManager.Instance.Record(
                                                calriVio.Utilities.PTApplication.TransmissionType.SMS,
                                                calriVio.Utilities.PTApplication.EnumTransferResult.Fail,
                                                smsItem.MsgText);
                    continue;
                }
                long NewHandleID = 0L;
                // An empty address falls back to the chat's ContactName, which then becomes the
                // handle id.
                if (string.IsNullOrEmpty(smsItem.Address))
                    smsItem.Address = chatItem.ContactName;

                var exist = tarhandles.Find(p => p.id.Equals(smsItem.Address) && p.service.Equals(string.IsNullOrEmpty(chatItem.HandleService) ? handleService : chatItem.HandleService));
                if (exist != null)
                {
                    NewHandleID = exist.ROWID;
                }
                else
                {
                    var handlemodel = new HandleModel();
                    handlemodel.id = smsItem.Address;
                    // A new handle takes the chat's HandleService, or handleService when that is
                    // empty. Its id and uncanonicalized_id both get the address.
                    handlemodel.service = string.IsNullOrEmpty(chatItem.HandleService) ? handleService : chatItem.HandleService;
                    handlemodel.uncanonicalized_id = smsItem.Address;
                    NewHandleID = _tarMessageDb.InsertHandle(handlemodel);
                    handlemodel.ROWID = NewHandleID;
                    tarhandles.Add(handlemodel);
                }
                // Queues one join row per chat–handle pair that is neither already in the target
                // nor already queued for this chat.
                if (!listHandleJoin.Any(i => i.chat_id == NewChatID && i.handle_id == NewHandleID) && !oldChathandle.Any(p => p.chat_id == NewChatID && p.handle_id == NewHandleID))
                {
                    listHandleJoin.Add(new Chat_Handle_JoinModel() { chat_id = NewChatID, handle_id = NewHandleID });
                }



                var messageModel = new MessageModel();
                #region Set Values
                messageModel.account = null;
                messageModel.handle_id = NewHandleID;
                messageModel.cache_has_attachments = Convert.ToInt32(smsItem.IsAttachments);
                messageModel.text = smsItem.MsgText;
                // Every inserted message gets a fresh upper-case GUID; source guids are not kept.
                messageModel.guid = Guid.NewGuid().ToString().ToUpper();
                // A missing body is built by CreateAttribute. When that returns null, the message
                // is recorded as FiltrationParameter, skipped and not counted in SuccessCount.
                if (smsItem.AttributedBody == null)
                {
                    byte[] tem = CreateAttribute(smsItem);
                    if (tem == null)
                    {
                        calriVio.Utilities.PTApplication.ResultDataManager.Instance.Record(
                                        calriVio.Utilities.PTApplication.TransmissionType.SMS,
                                        calriVio.Utilities.PTApplication.EnumTransferResult.FiltrationParameter,
                                        smsItem.MsgText);
                        continue;
                    }
                    smsItem.AttributedBody = tem;
                }
                messageModel.attributedBody = smsItem.AttributedBody;
                messageModel.service = smsItem.Service;
                messageModel.is_from_me = Convert.ToInt32(smsItem.IsFromMe);
                messageModel.date = smsItem.MsgDate;
                messageModel.date_read = smsItem.MsgReadDate;
                messageModel.is_delivered = Convert.ToInt32(smsItem.IsDelivered);
                messageModel.is_finished = Convert.ToInt32(smsItem.IsFinished);
                messageModel.is_read = Convert.ToInt32(smsItem.IsRead);
                messageModel.is_sent = Convert.ToInt32(smsItem.IsSent);
                messageModel.subject = smsItem.Subject;
                messageModel.reply_to_guid = smsItem.reply_to_guid;
                messageModel.is_audio_message = smsItem.is_audio_message;
                messageModel.message_summary_info = smsItem.message_summary_info;
                messageModel.is_expirable = smsItem.is_expirable;
                messageModel.expire_state = smsItem.expire_state;
                messageModel.payload_data = smsItem.PayLoadData;
                messageModel.balloon_bundle_id = smsItem.BalloonBundleId;
                #endregion


                var newID = _tarMessageDb.InsertMessage(messageModel);

                var chat_message = new Chat_Message_JoinModel();
                chat_message.chat_id = NewChatID;
                chat_message.message_id = newID;
                chat_message.message_date = smsItem.MsgDate;
                messageJoinList.Add(chat_message);
                // Attachments are inserted only when IsAttachments is set, and they are tied to
                // the new message ROWID.
                if (smsItem.IsAttachments)
                {
                    InsertAttachTable(taratts, smsItem, newID, chatItem.IsFromAndroid);
                }
                SuccessCount++;
            }
            _tarMessageDb.InsertChat_handle_Join(listHandleJoin);
            _tarMessageDb.InsertChat_Message_Join(messageJoinList);

        }

        /// <summary>
        /// Builds an attributedBody from the header, a length prefix for the UTF-8 text, the text,
        /// then bottom with its index 6 replaced by a prefix for the text's character count. For
        /// "hi" that gives the header, 2, the two text bytes, then bottom with 2 at index 6. The
        /// attachment form also writes 0x02 at index 29 and inserts the first attachment's GUID
        /// before the rest of bottom. Any exception, such as from a null MsgText, returns null.
        /// </summary>
        private byte[] CreateAttribute(SmsMessageModel smsItem)
        {
            byte[] attrByte;
            if (smsItem.IsAttachments)
            {
                try
                {
                    List<byte> list = new List<byte>();
                    byte[] textByte = System.Text.Encoding.UTF8.GetBytes(smsItem.MsgText);
                    byte[] headByte = header;
                    byte[] bottomByte = bottom;

                    list.AddRange(headByte);
                    // Lengths below 128 take one byte, and lengths from 128 to 65534 take three
                    // bytes through UintToLittleEndianBytes. A length of 65535 or more gets no
                    // prefix. For "é" this byte prefix is 2, while the prefix at index 6 is 1
                    // because that one uses the character count.
                    if (textByte.Length < 128)
                    {
                        var singlebyte = (byte)textByte.Length;
                        list.Add(singlebyte);
                    }
                    else if (textByte.Length >= 128 && textByte.Length < 65535)
                    {
                        var smsbyte = UintToLittleEndianBytes(textByte.Length);
                        list.AddRange(smsbyte);
                    }
                    list.AddRange(textByte);

                    // Only the first 34 bytes of bottom go here; index 34 is left out, and the
                    // rest is added after the GUID.
                    byte[] midbyte = new byte[34];
                    System.Array.Copy(bottomByte, 0, midbyte, 0, midbyte.Length);
                    for (int i = 0; i < midbyte.Length; i++)
                    {
                        if (i == 6)
                        {
                            if (smsItem.MsgText.Length < 128)
                            {
                                var smsbyte = (byte)smsItem.MsgText.Length;
                                list.Add(smsbyte);
                            }
                            else if (smsItem.MsgText.Length >= 128 && smsItem.MsgText.Length < 65535)
                            {
                                var smsbyte = UintToLittleEndianBytes(smsItem.MsgText.Length);
                                list.AddRange(smsbyte);
                            }
                        }
                        else if (i == 29)
                        {
                            list.Add(0x02);
                        }
                        else
                        {
                            list.Add(midbyte[i]);
                        }
                    }

                    // A blank GUID on the first attachment is filled in, so InsertAttachTable
                    // later uses the same value for the attachment row. An empty AttachmentList
                    // makes the next line throw, and the message is then filtered out.
                    if (smsItem.AttachmentList.Any())
                    {
                        smsItem.AttachmentList[0].AttGUID = string.IsNullOrWhiteSpace(smsItem.AttachmentList[0].AttGUID) ? System.Guid.NewGuid().ToString().ToUpper() : smsItem.AttachmentList[0].AttGUID;
                    }
                    byte[] attguidbyte = System.Text.Encoding.UTF8.GetBytes(smsItem.AttachmentList[0].AttGUID);
                    list.AddRange(attaGuidConst);
                    list.AddRange(attguidbyte);
                    list.AddRange(attaAppentConst);

                    byte[] endbyte = new byte[66];
                    // Copies indices 35 to 100, the last 66 bytes of bottom.
                    System.Array.Copy(bottomByte, 35, endbyte, 0, endbyte.Length);
                    list.AddRange(endbyte);

                    attrByte = new byte[list.Count];
                    list.CopyTo(attrByte);
                }
                catch (Exception)
                {
                    Trace.TraceError("Read Error");
                    attrByte = null;
                }
            }
            else
            {
                try
                {
                    List<byte> list = new List<byte>();
                    byte[] textByte = System.Text.Encoding.UTF8.GetBytes(smsItem.MsgText);
                    byte[] headByte = header;
                    byte[] bottomByte = bottom;

                    list.AddRange(headByte);
                    if (textByte.Length < 128)
                    {
                        var singlebyte = (byte)textByte.Length;
                        list.Add(singlebyte);
                    }
                    else if (textByte.Length >= 128 && textByte.Length < 65535)
                    {
                        var smsbyte = UintToLittleEndianBytes(textByte.Length);
                        list.AddRange(smsbyte);
                    }
                    list.AddRange(textByte);

                    // Without attachments, all of bottom follows the text, with only index 6
                    // replaced.
                    for (int i = 0; i < bottomByte.Length; i++)
                    {
                        if (i == 6)
                        {
                            if (smsItem.MsgText.Length < 128)
                            {
                                var smsbyte = (byte)smsItem.MsgText.Length;
                                list.Add(smsbyte);
                            }
                            else if (smsItem.MsgText.Length >= 128 && smsItem.MsgText.Length < 65535)
                            {
                                var smsbyte = UintToLittleEndianBytes(smsItem.MsgText.Length);
                                list.AddRange(smsbyte);
                            }
                        }
                        else
                        {
                            list.Add(bottomByte[i]);
                        }
                    }

                    attrByte = new byte[list.Count];
                    list.CopyTo(attrByte);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Read Error,Message:" + ex.Message + ",Stack:" + ex.StackTrace);
                    attrByte = null;
                }
            }
            return attrByte;

        }

        /// <summary>
        /// Inserts or reuses each attachment of a message and links it to newID in one batch. Reuse
        /// matches on guid against taratts, which gains every inserted row.
        /// </summary>
        private void InsertAttachTable(List<AttachmentModel> taratts, SmsMessageModel smsItem, long newID, bool isFromAndroid)
        {
            List<Message_Attachment_JoinModel> listMsgAttaJoin = new List<Message_Attachment_JoinModel>();
            foreach (var attItem in smsItem.AttachmentList)
            {
                long newAttID = 0;

                var exist = taratts.Find(p => p.guid.Equals(attItem.AttGUID));
                if (exist != null)
                {
                    newAttID = exist.ROWID;
                }
                else
                {
                    var AttObj = new AttachmentModel();
                    #region Set Values
                    AttObj.guid = attItem.AttGUID;
                    AttObj.created_date = attItem.CreateDate;
                    AttObj.start_date = attItem.StartDate;
                    AttObj.mime_type = attItem.MimeType;
                    AttObj.is_outgoing = Convert.ToInt32(attItem.IsOutgoing);
                    AttObj.total_bytes = attItem.FileSize;
                    AttObj.original_guid = attItem.AttGUID;
                    AttObj.uti = attItem.UtiName;
                    AttObj.transfer_name = attItem.TransferName;
                    AttObj.user_info = attItem.UserInfo;
                    // Android attachments, and those without a transfer name, get uti,
                    // transfer_name and a generated filename from SetAttachmentOtherValues. Others
                    // keep their given FileName.
                    if (isFromAndroid || string.IsNullOrEmpty(AttObj.transfer_name))
                        SetAttachmentOtherValues(AttObj, attItem);
                    else
                        AttObj.filename = attItem.FileName;
                    #endregion

                    newAttID = _tarMessageDb.InsertAttachment(AttObj);
                    AttObj.ROWID = newAttID;
                    taratts.Add(AttObj);
                    // When AttaUrl is blank, the first detail's file path is used instead.
                    if (string.IsNullOrWhiteSpace(attItem.AttaUrl)) {
                        attItem.AttaUrl = attItem.AttachDetailList.FirstOrDefault()?.AttachFilePath;
                    }
                    // attaDataDic maps the filename without its first two characters to the
                    // attachment's source path, so "~/Library/..." becomes the key "Library/...".
                    // An existing key is left as it is.
                    if (!attaDataDic.ContainsKey(AttObj.filename) && !attaDataDic.ContainsKey(AttObj.filename.Substring(2)))
                        attaDataDic.Add(AttObj.filename.Substring(2), attItem.AttaUrl);  // real path
                }
                if (!listMsgAttaJoin.Any(i => i.message_id == newID && i.attachment_id == newAttID))
                {
                    listMsgAttaJoin.Add(new Message_Attachment_JoinModel() { message_id = newID, attachment_id = newAttID });
                }
            }
            _tarMessageDb.InsertMessage_Attachment_Join(listMsgAttaJoin);
        }

        /// <summary>
        /// Derives uti and transfer_name from the MIME type, then sets filename to
        /// "~/Library/SMS/Attachments/{first}/{last}/{AttGUID}/{transfer_name}" using two
        /// directories from GetAttaDirectory. MIME types containing "application" or "smil" keep
        /// the values copied earlier.
        /// </summary>
        private void SetAttachmentOtherValues(AttachmentModel targetAttactment, SmsAttachmentModel sourceAttachment)
        {
            #region Create uti and transfer_name
            string mimetype = sourceAttachment.MimeType.ToLower();
            if (!mimetype.Contains("application") && !mimetype.Contains("smil"))
            {
                if (mimetype.Contains("image") || mimetype.Contains(".jpeg") || mimetype.Contains(".bmp") || mimetype.Contains(".jpg") || mimetype.Contains(".png"))
                {
                    if (!string.IsNullOrEmpty(sourceAttachment.FileName))
                    {
                        // For a JPEG, the name is the upper-cased FileName, a dot, and the part of
                        // MimeType after its first '/'.
                        if (sourceAttachment.MimeType.Contains("jpeg"))
                            targetAttactment.transfer_name = string.Format("{0}.{1}", sourceAttachment.FileName.ToUpper(), sourceAttachment.MimeType.Substring(sourceAttachment.MimeType.IndexOf('/') + 1));
                        else
                            targetAttactment.transfer_name = sourceAttachment.FileName;
                    }
                    // The uti is "public." plus the MIME subtype, so "image/png" gives
                    // "public.png".
                    targetAttactment.uti = string.Format("{0}.{1}", "public", sourceAttachment.MimeType.Substring(sourceAttachment.MimeType.IndexOf('/') + 1));
                }
                else if (mimetype.Contains("vcard"))
                {
                    targetAttactment.uti = "public.vcard";
                    targetAttactment.transfer_name = "Contact.vcf";
                }
                else if (mimetype.Contains("audio") || mimetype.Contains(".mp3") || mimetype.Contains(".org") || mimetype.Contains(".aac") || mimetype.Contains(".amr"))
                {
                    targetAttactment.uti = "org.3gpp.adaptive-multi-rate-audio";
                    targetAttactment.transfer_name = "Audio Message.amr";
                }
                else if (mimetype.Contains("video") || mimetype.Contains(".mp4") || mimetype.Contains(".wmv") || mimetype.Contains(".3gp") || mimetype.Contains(".mov"))
                {
                    targetAttactment.uti = "com.apple.quicktime-movie";
                }
                else if (mimetype.Contains(".gif"))
                {
                    targetAttactment.uti = "com.compuserve.gif";
                }
            }
            #endregion
            MessageBuilder mb = new MessageBuilder();

            var firstDirectory = mb.GetAttaDirectory();
            var lastDirectory = mb.GetAttaDirectory();

            // A second directory equal to the first is redrawn once only, so the two can still end
            // up equal.
            if (firstDirectory == lastDirectory)
            {
                lastDirectory = mb.GetAttaDirectory();
            }
            // An empty source TransferName gives FileName, and one starting with "/" gives only
            // its last path part, so "/a/b/pic.jpg" gives "pic.jpg". Any other name keeps the
            // transfer_name already set.
            if (string.IsNullOrEmpty(sourceAttachment.TransferName))
            {
                targetAttactment.transfer_name = sourceAttachment.FileName;
            }
            else if (sourceAttachment.TransferName.StartsWith("/"))
            {
                targetAttactment.transfer_name = System.IO.Path.GetFileName(sourceAttachment.TransferName);
            }
            targetAttactment.filename = string.Format("{0}/{1}/{2}/{3}/{4}", "~/Library/SMS/Attachments", firstDirectory, lastDirectory, sourceAttachment.AttGUID, targetAttactment.transfer_name);
        }

        /// <summary>
        /// Creates a target chat from a converted chat and returns its ROWID. style is 43 for more
        /// than one address and 45 otherwise, and state is 3. An empty ChatIdentifier falls back to
        /// ContactName, which then also feeds original_group_id.
        /// </summary>
        private long InsertChatTable(SMSChatModel chatItem)
        {
            #region Create a ChatModel
            if (string.IsNullOrEmpty(chatItem.ChatIdentifier))
                chatItem.ChatIdentifier = chatItem.ContactName;

            ChatModel chatModel = new ChatModel()
            {
                guid = chatItem.ChatGuid,
                style = (chatItem.AddressList.Count > 1 ? 43 : 45),
                state = 3,
            };
            chatModel.account_id = chatModel.account_id ?? Guid.NewGuid().ToString().ToUpper();
            chatModel.service_name = chatItem.HandleService;
            chatModel.room_name = chatItem.CacheRoomNames;
            chatModel.chat_identifier = chatItem.ChatIdentifier;
            chatModel.display_name = null;
            // Without Orig_GroupID, original_group_id is computed by Sha1Signature from the chat
            // identifier.
            chatModel.original_group_id = chatItem.Orig_GroupID ?? calriVio.Utilities.EncryptTool.CalculaSHA1.Sha1Signature(chatItem.ChatIdentifier);
            chatModel.group_id = chatItem.GroupId;
            chatModel.is_filtered = chatItem.Is_Filter;
            chatModel.properties = chatItem.Properties;
            chatModel.successful_query = chatItem.Successful_query;
            #endregion

            return _tarMessageDb.InsertChat(chatModel);
        }


        /// <summary>
        /// Encodes a length as 0x81 followed by its low and high byte, so 300 gives 0x81, 44, 1. A
        /// value of 65536 or more makes Convert.ToByte throw OverflowException, but CreateAttribute
        /// passes only lengths below 65535.
        /// </summary>
        public byte[] UintToLittleEndianBytes(int num)
        {
            return new byte[]
            {
                0x81,
                Convert.ToByte(num%256),
                Convert.ToByte(num/256)
            };
        }

        /// <summary>
        /// Produces the two-character directory names used in attachment paths. randomIndex carries
        /// the last drawn index between calls and between the digit pick and the letter pick.
        /// </summary>
        public class MessageBuilder
        {
            private int randomIndex = 0;

            internal string GetAttaDirectory()
            {
                System.Threading.Thread.Sleep(1);
                char[] separator = ",".ToCharArray();
                string numstring = "0,1,2,3,4,5,6,7,8,9";
                string charstring = "a,b,c,d,e,f";
                string[] num = numstring.Split(separator, numstring.Length);
                string[] charArray = charstring.Split(separator, charstring.Length);
                var randomDirectory = "";

                // Each call creates new Random instances, which on .NET Framework are seeded from
                // the system clock, so draws made close together can repeat.
                Random randomNum = new Random();
                // Next excludes its upper bound, so the digit comes from "0" to "8" and the letter
                // below from "a" to "e". A draw equal to the previous index is retried at most
                // twice.
                var index = randomNum.Next(0, num.Length - 1);
                if (randomIndex == index)
                {
                    index = randomNum.Next(0, num.Length - 1);
                    if (randomIndex == index)
                    {
                        index = randomNum.Next(0, num.Length - 1);
                    }
                }
                randomIndex = index;
                randomDirectory += num[index];


                Random randomChar = new Random();
                index = randomChar.Next(0, charArray.Length - 1);
                if (randomIndex == index)
                {
                    index = randomChar.Next(0, charArray.Length - 1);
                    if (randomIndex == index)
                    {
                        index = randomChar.Next(0, charArray.Length - 1);
                    }
                }
                randomIndex = index;
                randomDirectory += charArray[index];

                // The result is a digit followed by a letter, such as "3c".
                return randomDirectory;
            }
        }
    }
}
