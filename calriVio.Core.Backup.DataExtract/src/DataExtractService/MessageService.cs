/*
 * Turns the phone backup's message tables, read through IMessage, into SMSChatModel objects that
 * each hold their MessageModel list and the AttachmentModel list of each message.
 * QueryDataBaseData loads the media manifest entries and the join tables into fields, then walks
 * the chat rows. For each chat, FindMessages builds its messages, CreateAttacment builds each
 * message's attachments, and MatchAttachment ties each attachment to backup files through the
 * decrypt callback. These helpers depend on fields filled at the start of QueryDataBaseData, so
 * they only work when called from it.
 */
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.MessageModel;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.TimeStamp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using MessageModel = calriVio.Core.Backup.Model.MessageModel;
using AttachmentModel = calriVio.Core.Backup.Model.AttachmentModel;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class MessageService
    {
        IMessage _message;
        IContact _contact;
        List<HandleModel> handles;
        List<SMSChatModel> SMSChatList;
        /// <summary>
        /// Media manifest entries under Library/SMS not yet claimed; MatchAttachment removes each
        /// entry it uses, so one backup file is attached to at most one attachment per query.
        /// </summary>
        List<ManifestDataModel> ManifestDatas;
        List<Message_Attachment_JoinModel> attachJoin;
        /// <summary>
        /// Takes a filter over MBFileRecord; QueryDataBaseData passes null and filters the returned
        /// list itself.
        /// </summary>
        Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;
        /// <summary>
        /// Maps a manifest record to the path of a readable file; when it is null, attachment
        /// details get no path.
        /// </summary>
        Func<MBFileRecord, string> _decryptFileCallBack;


        List<calriVio.DB.iOSModel.MessageModel.MessageModel> messageObj;
        /// <summary>
        /// Chat ROWID to handle ROWIDs from the chat-handle join, read when building AddressList.
        /// </summary>
        Dictionary<long, List<long>> chatHandleDic = new Dictionary<long, List<long>>();
        /// <summary>
        /// Chat ROWID to message ROWIDs; FindMessages adds nothing for a chat without an entry.
        /// </summary>
        Dictionary<long, List<long>> chatMessageDic = new Dictionary<long, List<long>>();
        Dictionary<long, List<long>> MessageAttDic = new Dictionary<long, List<long>>();
        public MessageService(IMessage message, IContact contact, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest, Func<MBFileRecord, string> decryptFileCallBack)
        {
            _message = message;
            _contact = contact;
            this.getManifest = getManifest;
            _decryptFileCallBack = decryptFileCallBack;
        }
        /// <summary>
        /// Returns null when no IMessage was given; otherwise a new list with one model per chat
        /// identifier and service pair. The maps and fields are rebuilt on every call.
        /// </summary>
        public List<SMSChatModel> QueryDataBaseData()
        {
            if (_message == null)
            {
                Trace.TraceWarning("----Query Contact _message is Null----");
                return null;
            }

            // Keeps only the MediaDomain group, and in it only entries with FileType 1 whose path
            // starts with Library/SMS; any null along the chain yields an empty list.
            ManifestDatas = getManifest?.Invoke(null)?.GroupBy(p => p.FileDomain)?.FirstOrDefault(p => p.Key.Equals("MediaDomain"))?.ToList().FindAll(p => p.FileType == 1 && p.FilePath.StartsWith("Library/SMS"));
            if (ManifestDatas == null)
                ManifestDatas = new List<ManifestDataModel>();

            // Must run before the loop, because FindMessages reads chatMessageDic and AddressList
            // reads chatHandleDic.
            CreateHandleMap();
            handles = _message.GetHandle();
            messageObj = _message.GetMessage();
            SMSChatList = new List<SMSChatModel>();
            // Loaded before the loop because CreateAttacment finds a message's attachment ids
            // through it.
            attachJoin = _message.GetMessage_Attachment_Join();

            foreach (var chat in _message.GetChat())
            {
                var chatModel = new SMSChatModel();
                // A later chat row with the same identifier but a different service is merged into
                // the earlier model rather than added. Only chats already handled in this loop can
                // match.
                var existedChat = SMSChatList.FirstOrDefault(p => p.ChatIdentifier == chat.chat_identifier && p.HandleService != chat.service_name);
                if (existedChat != null)
                {
                    // The merged row's ROWID is kept in iMessageRowRowId, its messages are
                    // appended to the existing model, and the model from the line above is
                    // discarded.
                    existedChat.iMessageRowRowId = (int)chat.ROWID;
                    FindMessages(existedChat, existedChat.iMessageRowRowId);
                    continue;
                }
                chatModel.RowId = (int)chat.ROWID;
                chatModel.ChatGuid = chat.guid;
                chatModel.HandleService = chat.service_name;
                chatModel.ChatIdentifier = chat.chat_identifier;
                
                chatModel.AccountLogin = chat.account_login;
                chatModel.CacheRoomNames = chat.room_name;
                chatModel.GroupId = chat.group_id;
                chatModel.Orig_GroupID = chat.original_group_id;
                chatModel.Properties = chat.properties;
                chatModel.Successful_query = chat.successful_query ?? 0;
                chatModel.Is_Filter = chat.is_filtered ?? 0;
                // HandleId and ContactName both start as the chat identifier.
                chatModel.HandleId = chatModel.ChatIdentifier;
                chatModel.ContactName = chatModel.ChatIdentifier;
                // Address strings of every handle joined to this chat; the list is empty when the
                // chat has no join rows.
                chatModel.AddressList = this.handles.FindAll(p => chatHandleDic.ContainsKey(chat.ROWID) && chatHandleDic[chat.ROWID].Contains(p.ROWID)).Select(p => p.id.ToString()).ToList();

                FindMessages(chatModel, chatModel.RowId);

                SMSChatList.Add(chatModel);
            }

            return SMSChatList;
        }

        /// <summary>
        /// find messages by chatModel.RowID
        /// </summary>
        /// <param name="chatModel"></param>
        /// <param name="rowId"></param>
        void FindMessages(SMSChatModel chatModel, int rowId)
        {
            // Only messages listed for this chat are converted, in the order of messageObj rather
            // than the join order.
            if (!chatMessageDic.ContainsKey(rowId))
                return;
            var messageIDs = chatMessageDic[rowId];
            //查找新模型的完整信息
            foreach (var item in messageObj.Where(p => messageIDs.Contains(p.ROWID)))
            {
                var msgModel = new MessageModel();

                msgModel.RowId = (int)item.ROWID;
                // True only when a balloon bundle id is present and contains "urlballoonprovider".
                msgModel.IsBalloonUrl = string.IsNullOrEmpty(item.balloon_bundle_id) ? false : item.balloon_bundle_id.Contains("urlballoonprovider"); ;
                msgModel.MsgText = item.text;
                msgModel.AttributedBody = item.attributedBody;

                // Non-empty text made up only of the characters the Replace removes marks a media
                // message; the text itself is still kept.
                if (!string.IsNullOrEmpty(msgModel.MsgText))
                {
                    //媒体消息
                    if (string.IsNullOrEmpty(msgModel.MsgText.Replace("￼", "")))
                    {
                        msgModel.IsTextMedia = true;
                    }
                }
                else if (item.attributedBody != null && item.attributedBody.Length >= 122)
                {
                    // With no plain text, the text is cut out of attributedBody. The byte at
                    // offset 121 is the length and the body starts at 122. When that byte is 0x81,
                    // the length comes from bytes 122 and 123 instead, and the body starts at 124.
                    byte[] data = item.attributedBody;
                    int length = 0;

                    length = data[121];

                    if (data[121] == 0x81 && data.Length >= 124)
                    {
                        byte[] dst = new byte[3];
                        Array.Copy(data, 121, dst, 0, 3);
                        // Example: bytes 121..123 = 0x81, 0x2C, 0x01 give 1*256 + 44 = 300.
                        length = this.BytesToInt(dst);
                    }

                    byte[] body = null;
                    // The body is copied only when the length fits within the margins shown;
                    // otherwise MsgText stays empty.
                    if (data[121] == 0x81 && length <= data.Length - 130)
                    {
                        body = new byte[length];
                        Array.Copy(data, 124, body, 0, length);
                    }
                    else if (data[121] != 0x81 && length <= data.Length - 123)
                    {
                        body = new byte[length];
                        Array.Copy(data, 122, body, 0, length);
                    }

                    if (body != null)
                        msgModel.MsgText = System.Text.Encoding.UTF8.GetString(body);
                }
                else
                {
                    // A message with neither text nor a long enough attributedBody is dropped,
                    // unless it is a Digital Touch balloon, whose bundle id and payload are kept.
                    if (item.attributedBody != null)
                        Trace.TraceWarning("message attributedBody byte lenght:" + item.attributedBody.Length);
                    if (item.balloon_bundle_id != "com.apple.DigitalTouchBalloonProvider")
                        continue;
                    msgModel.BalloonBundleId = item.balloon_bundle_id;
                    msgModel.PayLoadData = item.payload_data;
                }

                // Null when no handle row matches handle_id.
                msgModel.Address = handles.Find(p => p.ROWID.Equals(item.handle_id))?.id;
                msgModel.Service = item.service;
                msgModel.Subject = item.subject;
                msgModel.reply_to_guid = item.reply_to_guid;
                msgModel.message_summary_info = item.message_summary_info;
                msgModel.expire_state = item.expire_state;
                msgModel.is_audio_message = item.is_audio_message;
                msgModel.is_expirable = item.is_expirable;
                var date = item.date;
                //线上版存储时间为20位，需转换
                if (date.ToString().Length > 9)
                {
                    // A value with more than 9 digits is divided by 10 to the power of its extra
                    // digits, so 9 digits remain. For example, 695000000123456789 has 18 digits,
                    // so extraDigits = 9, quo = "1000000000" and the result is 695000000.
                    var extraDigits = date.ToString().Length - 9;
                    string quo = "1";
                    for (int i = 0; i < extraDigits; i++)
                    {
                        quo += "0";
                    }
                    msgModel.MsgDate = date.Value / System.Convert.ToInt32(quo);
                }
                else
                {
                    msgModel.MsgDate = date.GetValueOrDefault();
                }
                // The chat's LastMsgDate tracks the latest message, including messages merged from
                // other services.
                if (chatModel.LastMsgDate < msgModel.MsgDate)
                    chatModel.LastMsgDate = msgModel.MsgDate;

                // The read date gets the same 9-digit scaling as the send date.
                long? dateRead = item.date_read;
                if (dateRead.ToString().Length > 9)
                {
                    var extraDigits = dateRead.ToString().Length - 9;
                    string quo = "1";
                    for (int i = 0; i < extraDigits; i++)
                    {
                        quo += "0";
                    }
                    msgModel.MsgReadDate = dateRead.Value / System.Convert.ToInt32(quo);
                }
                else
                {
                    msgModel.MsgReadDate = dateRead.GetValueOrDefault();
                }

                // A null flag becomes 0.
                msgModel.IsFinished = (int)item.is_finished.GetValueOrDefault();
                msgModel.IsAttachments = Convert.ToBoolean(item.cache_has_attachments.GetValueOrDefault());
                msgModel.IsRead = (int)item.is_read.GetValueOrDefault();
                msgModel.IsSent = (int)item.is_sent.GetValueOrDefault();
                msgModel.IsFromMe = (int)item.is_from_me.GetValueOrDefault();
                msgModel.IsDelivered = (int)item.is_delivered.GetValueOrDefault();

                // An attachment message gets IsTextMedia and its attachment list but no
                // TextMsgSize; other messages get the byte size of their text.
                if (msgModel.IsAttachments)
                {
                    msgModel.IsTextMedia = true;
                    msgModel.AttachmentList = CreateAttacment(msgModel.RowId);
                }
                else
                {
                    long lenght = ComputeMsgTextSize(msgModel.MsgText);
                    msgModel.TextMsgSize = lenght;
                }
                chatModel.MsgModelList.Add(msgModel);
            }
        }
        List<AttachmentModel> CreateAttacment(int rowId)
        {
            var rs = new List<AttachmentModel>();
            // Attachment ids come from the message-attachment join rows whose message_id equals
            // this message's ROWID.
            var attachIDs = attachJoin.FindAll(p => p.message_id.Equals(rowId)).Select(p => p.attachment_id).ToList(); ;
            foreach (var attItem in _message.GetAttachment().FindAll(p => attachIDs.Contains(p.ROWID)))
            {
                var attModel = new AttachmentModel();
                attModel.MsgID = rowId;
                attModel.RowID = (int)attItem.ROWID;
                attModel.AttGUID = attItem.guid;
                attModel.CreateDate = attItem.created_date ?? 0;
                attModel.StartDate = attItem.start_date ?? 0;
                attModel.FileName = attItem.filename;
                attModel.UtiName = attItem.uti;
                attModel.MimeType = attItem.mime_type;
                attModel.TransferState = (int)(attItem.transfer_state ?? 0);
                // A null is_outgoing becomes -1, while a null transfer_state becomes 0.
                attModel.IsOutgoing = (int)(attItem.is_outgoing ?? -1);

                attModel.TransferName = attItem.transfer_name;
                attModel.FileSize = attItem.total_bytes.Value;
                attModel.UserInfo = attItem.user_info;

                attModel.CreateDateText = TimeStampConverter.ConvertDecimalDateTimeToString(attModel.CreateDate, "yyyy-MM-dd HH:mm:ss");
                // Fills AttachDetailList from the manifest entries that match the file name.
                MatchAttachment(attModel);
                rs.Add(attModel);
            }
            return rs;
        }
        void MatchAttachment(AttachmentModel attachment)
        {
            // An attachment without a file name gets no details.
            if (attachment?.FileName == null)
                return;
            // The first two characters of the stored name are dropped before the path search. For
            // example, "~/Library/SMS/a.jpg" searches for paths containing "Library/SMS/a.jpg".
            var manis = ManifestDatas.FindAll(f => f?.FilePath?.Contains(attachment.FileName.Substring(2)) == true);
            if (manis != null && manis.Count > 0)
            {
                var attachDetails = new List<AttachDetailModel>();
                foreach (var mani in manis)
                {
                    var attDetail = new AttachDetailModel();
                    // Removing the entry stops a later attachment from matching the same backup
                    // file.
                    ManifestDatas.Remove(mani);
                    var paths = mani.FilePath.Split('/');
                    attDetail.FileName = paths[paths.Length - 1];
                    if (_decryptFileCallBack != null)
                        attDetail.AttachFilePath = _decryptFileCallBack.Invoke(mani.MbFileRecord);
                    // The size is read from the file the decrypt callback returned.
                    attDetail.FileSize = FileTool.GetFileSize(attDetail.AttachFilePath);
                    attachDetails.Add(attDetail);
                }
                // Set only when at least one manifest entry matched.
                attachment.AttachDetailList = attachDetails;
            }
        }
        /// <summary>
        /// Only a 3-byte array is read. The first byte is ignored and data[2]*256 + data[1] is
        /// returned; any other length gives 0.
        /// </summary>
        public int BytesToInt(byte[] data)
        {
            int result = 0;
            if (data.Length == 3)
            {
                result = data[2] * 256 + data[1];
            }
            return result;
        }

        /// <summary>
        /// Counts bytes with Encoding.Default, the system code page on .NET Framework. For example,
        /// "abc" gives 3, and null or empty text gives 0.
        /// </summary>
        public long ComputeMsgTextSize(string msgText)
        {
            long result = 0;
            if (string.IsNullOrEmpty(msgText)) 
            { 
                result = 0; 
            }
            else
            {
                byte[] BTextBytes = System.Text.Encoding.Default.GetBytes(msgText);
                if (BTextBytes != null) { result = BTextBytes.Length; }
                BTextBytes = null;
            }
            return result;
        }

        /// <summary>
        /// Builds lookup maps from the three join tables, so later lookups by chat or message ROWID
        /// need no scan of the joins. Each map is cleared first, so a second query does not add
        /// duplicate ids.
        /// </summary>
        void CreateHandleMap()
        {
            chatHandleDic.Clear();
            foreach (var p in _message.GetChat_handle_Join())
            {
                // A join row with a null chat_id or handle_id throws at .Value here.
                if (chatHandleDic.ContainsKey(p.chat_id.Value))
                    chatHandleDic[p.chat_id.Value].Add(p.handle_id.Value);
                else
                {
                    var ids = new List<long>();
                    ids.Add(p.handle_id.Value);
                    chatHandleDic[p.chat_id.Value] = ids;
                }
            }
            chatMessageDic.Clear();
            foreach (var p in _message.GetChat_Message_Join().OrderBy(p => p.chat_id))
            {
                if (chatMessageDic.ContainsKey(p.chat_id))
                    chatMessageDic[p.chat_id].Add(p.message_id);
                else
                {
                    var ids = new List<long>();
                    ids.Add(p.message_id);
                    chatMessageDic[p.chat_id] = ids;
                }
            }
            MessageAttDic.Clear();
            foreach (var p in _message.GetMessage_Attachment_Join().OrderBy(p => p.message_id))
            {
                if (MessageAttDic.ContainsKey(p.message_id))
                    MessageAttDic[p.message_id].Add(p.attachment_id);
                else
                {
                    var ids = new List<long>();
                    ids.Add(p.attachment_id);
                    MessageAttDic[p.message_id] = ids;
                }
            }
        }
    }
}
