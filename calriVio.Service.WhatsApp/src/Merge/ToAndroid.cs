/*
 * Writes a list of WhatsApp chats into an Android msgstore.db and copies their attachment files
 * into the Android folder tree. InsertDb walks each chat in one transaction, with triggers removed
 * until the end. For each chat it inserts the chat_list row, the group members, each message with
 * its receipt and media row, then the jid and chat rows, and finally links both chat tables to the
 * last inserted message. Wherever a source item already carries an Android row, that row is
 * inserted instead of one built from the portable fields. Helpers convert dates to millisecond
 * timestamps, map message types to numeric codes and media folders, and ask an HTTP service at
 * _ipAndPort for byte arrays. InsertDb and CopyAttachments share the WAMedia objects: InsertDb
 * sets iOSToAndroidPath, and CopyAttachments rewrites AndroidToAndroidPath in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calriVio.DB.WhatsApp;
using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.DB.WhatsApp.Model;
using calriVio.Core.AndroidSupport.Communicate.WhatsApp;
using calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;

namespace calriVio.Service.WhatsApp.Merge
{
    public class ToAndroid
    {
        #region 私有变量
        /// <summary>
        /// Chats to write. Both InsertDb and CopyAttachments read them, and both update the WAMedia
        /// objects inside.
        /// </summary>
        List<WAChat> _sourceData;
        /// <summary>
        /// Database wrapper opened on msgstore.db in the constructor; every insert, trigger and
        /// transaction call in InsertDb goes through it.
        /// </summary>
        AndroidWhatsAppDb _whatsAppDb;
        /// <summary>
        /// Root folder of the Android WhatsApp tree. The database sits directly in it, and
        /// CopyAttachments copies files beneath it, refusing any target that resolves outside it.
        /// </summary>
        string _targetPath;
        /// <summary>
        /// Address handed to a new HttpWhatsApp on each call of GetAndroidContacts and
        /// GetAndroidClass.
        /// </summary>
        string _ipAndPort;
        #endregion

        #region 事件
        /// <summary>
        /// Raised during InsertDb with a value from 0 up to 40 and a label. The label is the chat
        /// account after each chat, or, after each written message, the media name (or the text
        /// when there is no media).
        /// </summary>
        public event Action<double, string> TransferProgress;
        #endregion

        /// <summary>
        /// 创建这个类
        /// </summary>
        /// <param name="sourceData">源wa记录</param>
        /// <param name="targetPath">安卓wa库文件(msgstore.db)</param>
        public ToAndroid(List<WAChat> sourceData, string ipAndPort,string targetPath)
        {
            this._sourceData = sourceData;
            this._ipAndPort = ipAndPort;
            this._targetPath = targetPath;

            // The database file is always msgstore.db directly inside targetPath.
            var p = Path.Combine(_targetPath, "msgstore.db");

            this._whatsAppDb = new AndroidWhatsAppDb(p);
        }

        /// <summary>
        /// 开始写入数据
        /// </summary>
        /// <returns></returns>
        public bool InsertDb()
        {
            // 因为要大量写入，所以优化性能。打开事务 取消删除表数据的触发器
            _whatsAppDb.BeginTran();
            _whatsAppDb.ClearTrigger();
            //开始遍历聊天列表
            double currentprogress = 0;
            // Chats are handled strictly in list order; inside the lambda, currentprogress is the
            // 1-based number of the current chat.
            _sourceData.ForEach(p =>
            {
                currentprogress += 1;
                // Share of the 40-point range reached once this chat is done: the 2nd of 4 chats
                // gives 2 / 4 * 40 = 20. It is reported only after the chat row is inserted.
                double totalprogress = currentprogress / _sourceData.Count *40;
                //聊天列表插入语句
                chat_list chatlist = null;
                // A chat that already carries an Android chat_list row is inserted unchanged.
                // Otherwise a row is built with -1 message ids and counters at zero, and both its
                // creation and sort timestamps come from CreateTime.
                if (p.AndroidData != null)
                {
                    chatlist = p.AndroidData;
                }
                else
                {
                    chatlist = new chat_list()
                    {
                        key_remote_jid = p.ChatAccount,
                        message_table_id = -1,
                        subject = p.ChatName,
                        creation = GetAndroidTime(p.CreateTime),
                        last_read_message_table_id = -1,
                        last_read_receipt_sent_message_table_id = -1,
                        archived = p.Archived,
                        sort_timestamp = GetAndroidTime(p.CreateTime),
                        mod_tag = 0,
                        gen = 0F,
                        my_messages = 1,
                        plaintext_disabled = true,
                        last_message_table_id = -1,
                        unseen_earliest_message_received_time = 0L,
                        unseen_message_count = 0,
                        unseen_missed_calls_count = 0,
                        unseen_row_count = 0,
                        vcard_ui_dismissed = 0,
                        change_number_notified_message_id = 1,
                        last_important_message_table_id = 1,
                        show_group_description = 0,
                        ephemeral_expiration = 0,
                        ephemeral_setting_timestamp = 0
                    };
                }

                // The returned id is kept as chat_id for the message media rows and for the final
                // UpdateChatList call.
                Int64 chat_id = _whatsAppDb.InsertChat_List(chatlist);
                //插入群成员
                if (p.GroupMembers != null)
                {
                    // Members with an Android row are inserted as is. Others get admin 2 when
                    // IsAdmin is true and 0 otherwise, and gjid is the chat account.
                    p.GroupMembers.ForEach(member =>
                    {
                        group_participants group_Participants = null;
                        if (member.AndroidData != null)
                        {
                            group_Participants = member.AndroidData;
                        }
                        else
                        {
                            group_Participants = new group_participants()
                            {
                                admin = member.IsAdmin ? 2 : 0,
                                jid = member.MemberJID,
                                gjid = p.ChatAccount
                            };
                        }
                        _whatsAppDb.InsertGroup_Participant(group_Participants);
                    });
                }
                // Holds the id of the last message inserted for this chat and ends up as the
                // chat's last and display message. It stays -1 when the chat has no messages or
                // only skipped ones.
                Int64 messageid = -1;

                double currentmessageprogress = 0;

                //开始遍历每一个聊天消息
                p.Messages.ForEach(ms =>
                {
                    currentmessageprogress += 1;
                    // This is the fraction of this chat's messages done, from 0 to 1. It is added to
                    // the count of earlier chats, so the report rises steadily within this chat's
                    // share.
                    double processmessage = currentmessageprogress / p.Messages.Count;
                    messages messages = null;
                    // A prebuilt Android message row is inserted unchanged and bypasses the System
                    // check below.
                    if (ms.AndroidData != null)
                    {
                        messages = ms.AndroidData;
                    }
                    else
                    {
                        // A system message with neither text nor media is skipped. No message,
                        // receipt or media row is written for it. Because of the early return, it
                        // also sends no progress report.
                        if (ms.MessageType == MessageType.System && string.IsNullOrEmpty(ms.Text) && ms.Media == null)
                        {
                            return;
                        }

                        // status starts as 8 for MessageType.音频 and 13 for every other type,
                        // before the VCard and 联系人组 branches override it. media_name takes
                        // VCardName for VCard, MediaHash for 群通知 (whose media_hash stays null) and
                        // MediaName otherwise.
                        messages = new messages()
                        {
                            key_remote_jid = p.ChatAccount,
                            key_from_me = ms.FromMe,
                            key_id = ms.StanzaID,
                            status = ms.MessageType == MessageType.音频 ? 8 : 13,
                            needs_push = 0,
                            data = ms.Text,
                            timestamp = GetAndroidTime(ms.MessageDate),
                            media_url = ms.Media?.MediaUrl,
                            media_mime_type = ms.Media?.MimeType,
                            media_wa_type = GetMessageType(ms.MessageType),
                            media_size = ms.Media?.FileSize,
                            media_name = ms.MessageType == MessageType.VCard ? ms.Media?.VCardName : ms.MessageType == MessageType.群通知 ? ms.Media?.MediaHash : ms.Media?.MediaName,
                            media_caption = ms.Media?.MediaCaption,
                            media_hash = ms.MessageType == MessageType.群通知 ? null : ms.Media?.MediaHash,
                            media_duration = ms.Media?.MediaDuration,
                            thumb_image = GetAndroidClass(ms)
                        };
                        // thumb_image was already produced by GetAndroidClass in the initializer.
                        // So the HTTP call and the iOSToAndroidPath update happen for any message
                        // with Media, including VCard and 联系人组 messages whose blob is cleared
                        // here.
                        if (ms.MessageType == MessageType.VCard)//如果是联系人消息
                        {
                            messages.data = ms.Media?.VCardString;
                            messages.media_hash = null;
                            messages.media_mime_type = null;
                            messages.thumb_image = null;
                            messages.status = 8;
                        }
                        else if (ms.MessageType == MessageType.联系人组)//多张联系人
                        {
                            // Only the part of VCardName before the first name separator is kept,
                            // so "X_$!<Name-Separator>!$_Y" becomes "X". Media and VCardName are
                            // dereferenced directly here, so a 联系人组 message needs both set.
                            messages.media_name = ms.Media.VCardName.Contains("_$!<Name-Separator>!$_") ? ms.Media.VCardName.Substring(0, ms.Media.VCardName.IndexOf("_$!<Name-Separator>!$_")) : ms.Media.VCardName;
                            // raw_data is the byte array the HTTP service returns for the
                            // individual vCards in VCardString.
                            messages.raw_data = GetAndroidContacts(ms);
                            messages.media_hash = null;
                            messages.media_mime_type = null;
                            messages.thumb_image = null;
                            messages.status = 8;
                        }

                        if (ms.Media != null)
                        {
                            messages.origin = ms.Media.MediaOrigin;
                        }
                        //解析经纬度
                        messages.latitude = ms.Media?.Latitude;
                        messages.longitude = ms.Media?.Longitude;
                        // remote_resource takes FromAccount when FromMe is true and ToAccount
                        // otherwise.
                        messages.remote_resource = ms.FromMe ? ms.FromAccount : ms.ToAccount;
                        if (string.IsNullOrEmpty(messages.remote_resource) &&
                            !string.IsNullOrEmpty(ms.FromAccount) && ms.FromAccount.EndsWith("g.us"))
                        {
                            messages.remote_resource = ms.FromAccount.Split('-')[0];
                            messages.remote_resource = string.Format("{0}@s.whatsapp.net", messages.remote_resource);
                        }

                        // Received time and the receipt server timestamp come from the message.
                        // Send and device timestamps are fixed at -1, and the quote, edit, forward
                        // and preview fields at 0.
                        messages.received_timestamp = GetAndroidTime(ms.ReceivedTime); ;
                        messages.send_timestamp = -1;
                        messages.receipt_server_timestamp = GetAndroidTime(ms.SendTime);
                        messages.receipt_device_timestamp = -1;
                        messages.recipient_count = ms.RecipientCount;
                        messages.quoted_row_id = 0;
                        messages.edit_version = 0;
                        messages.forwarded = 0;
                        messages.preview_type = 0;
                    }

                    //开始插入消息
                    messageid = _whatsAppDb.InsertMessage(messages);

                    receipts receipts = null;
                    // Every message that was not skipped gets one receipt row, prebuilt when
                    // AndroidReceipts is set. Otherwise remote_resource is FromAccount, rewritten
                    // as above when it ends with g.us, and the read time is ReceivedTime.
                    if (ms.AndroidReceipts != null)
                    {
                        receipts = ms.AndroidReceipts;
                    }
                    else
                    {
                        receipts = new receipts()
                        {
                            key_remote_jid = p.ChatAccount,
                            key_id = ms.StanzaID,
                            remote_resource = ms.FromAccount,
                            read_device_timestamp = GetAndroidTime(ms.ReceivedTime)
                        };
                        if (!string.IsNullOrEmpty(receipts.remote_resource) && receipts.remote_resource.EndsWith("g.us"))
                        {
                            receipts.remote_resource = ms.FromAccount.Split('-')[0];
                            receipts.remote_resource = string.Format("{0}@s.whatsapp.net", receipts.remote_resource);
                        }
                    }
                    _whatsAppDb.InsertReceipt(receipts);
                    //如果消息包含音视频图片等
                    if (ms.MessageType != MessageType.Text && ms.MessageType != MessageType.System
                        && ms.MessageType != MessageType.群通知 && ms.MessageType != MessageType.群设置消息
                        && ms.MessageType != MessageType.VCard && ms.MessageType != MessageType.联系人组)
                    {
                        // Only message types outside the exclusion list above get a message_media
                        // row, linked to the new message id and chat id.
                        message_media message_Media = null;
                        if (ms.AndroidMessageMedia != null)
                        {
                            message_Media = ms.AndroidMessageMedia;
                            // A prebuilt row keeps all its values except these two row ids, which
                            // must point at the rows just inserted into this database.
                            message_Media.message_row_id = messageid;
                            message_Media.chat_row_id = chat_id;
                        }
                        else
                        {
                            // The built row dereferences ms.Media without null checks, so these
                            // message types need Media set. The job uuid is the local file name
                            // without its extension, page_count is 1 only for application/pdf, and
                            // media_name follows the same rule as the message row.
                            message_Media = new message_media()
                            {
                                message_row_id = messageid,
                                chat_row_id = chat_id,
                                autotransfer_retry_enabled = false,
                                media_job_uuid = string.IsNullOrEmpty(ms.Media.MediaLocalPath) ? null : Path.GetFileNameWithoutExtension(ms.Media.MediaLocalPath),
                                transferred = 1,
                                transcoded = 0,
                                file_size = ms.Media.FileSize,
                                suspicious_content = 0,
                                trim_from = 0,
                                trim_to = 0,
                                face_x = 0,
                                face_y = 0,
                                media_key = ms.Media.MediaKey,
                                media_key_timestamp = GetAndroidTime(ms.Media.MediaUrlDate),
                                width = (int)ms.Media.Latitude,
                                height = (int)ms.Media.Longitude,
                                has_streaming_sidecar = 1,
                                gif_attribution = ms.MessageType == MessageType.Gif ? 1 : 0,
                                thumbnail_height_width_ratio = (float)(ms.Media.Longitude / ms.Media.Latitude),
                                direct_path = ms.Media.DirectPath,
                                first_scan_length = 0,
                                message_url = ms.Media.MediaUrl,
                                mime_type = ms.Media.MimeType,
                                file_length = ms.Media.FileSize,
                                media_name = ms.MessageType == MessageType.VCard ? ms.Media?.VCardName : ms.MessageType == MessageType.群通知 ? ms.Media?.MediaHash : ms.Media?.MediaName,
                                file_hash = ms.Media.MediaHash,
                                media_duration = ms.Media.MediaDuration,
                                page_count = ms.Media.MimeType == "application/pdf" ? 1 : 0,
                                is_animated_sticker = ms.MessageType == MessageType.贴图 ? 1 : 0
                            };
                            // file_path prefers the Android media folder derived from the local
                            // file name, so a sent 图片 "a.jpg" gives "Media/WhatsApp
                            // Images/Sent/a.jpg". Next comes the stored Android path, which
                            // CopyAttachments shortens if it has already run; with neither,
                            // file_path stays unset.
                            if (!string.IsNullOrEmpty(ms.Media.MediaLocalPath))
                            {
                                ms.Media.iOSToAndroidPath = GetAndroidPath(ms.FromMe, ms.Media.MimeType, ms.MessageType, Path.GetFileName(ms.Media.MediaLocalPath));
                                message_Media.file_path = ms.Media.iOSToAndroidPath;
                            }
                            else if (!string.IsNullOrEmpty(ms.Media.AndroidToAndroidPath))
                            {
                                message_Media.file_path = ms.Media.AndroidToAndroidPath;
                            }
                        }
                        _whatsAppDb.InsertMessageMedia(message_Media);
                    }
                    // Progress inside this chat's share: with 4 chats, the 3rd of 6 messages in
                    // the 2nd chat reports (2 - 1 + 0.5) / 4 * 40 = 15.
                    TransferProgress?.Invoke((currentprogress - 1 + processmessage) / _sourceData.Count * 40, ms.Media != null ? ms.Media.MediaName : ms.Text);
                });
                //插入jid
                jid jid = null;
                if (p.AndroidJid != null)
                {
                    jid = p.AndroidJid;
                }
                else
                {
                    jid = new jid()
                    {
                        user = p.ChatAccount.Split('@')[0],
                        server = p.ChatAccount.Split('@')[1],
                        agent = 0,
                        device = 0,
                        type = p.GroupInfo == null ? 0 : 1,
                        raw_string = p.ChatAccount
                    };
                }

                Int64 jidid = _whatsAppDb.InsertJid(jid);
                chat chat = null;
                // A prebuilt chat keeps its values but is relinked to the jid just inserted; a
                // built one points its display and last message at messageid.
                if (p.AndroidChat != null)
                {
                    chat = p.AndroidChat;
                    chat.jid_row_id = jidid;
                }
                else
                {
                    chat = new chat()
                    {
                        jid_row_id = jidid,
                        hidden = 0,
                        subject = p.ChatName,
                        created_timestamp = GetAndroidTime(p.CreateTime),
                        display_message_row_id = messageid,
                        last_message_row_id = messageid,
                        last_read_message_row_id = 0,
                        last_read_receipt_sent_message_row_id = 0,
                        last_important_message_row_id = 0,
                        archived = p.Archived,
                        sort_timestamp = GetAndroidTime(p.CreateTime),
                        mod_tag = 0,
                        gen = 0,
                        spam_detection = 1,
                        unseen_earliest_message_received_time = 0,
                        unseen_message_count = 0,
                        unseen_missed_calls_count = 0,
                        unseen_row_count = 0,
                        plaintext_disabled = 0,
                        vcard_ui_dismissed = 0,
                        change_number_notified_message_row_id = 0,
                        show_group_description = 0,
                        ephemeral_expiration = 0,
                        last_read_ephemeral_message_row_id = 0
                    };
                }
                _whatsAppDb.InsertChat(chat);
                // This per-chat report fires after the chat row is in, but before the two update
                // calls that link both chat tables to the last message id.
                TransferProgress?.Invoke(totalprogress, p.ChatAccount);

                // Both updates receive the final messageid, which is -1 for a chat with no
                // inserted messages.
                _whatsAppDb.UpdateChatList(chat_id, messageid);
                _whatsAppDb.UpdateChat(messageid, jidid);
                System.Diagnostics.Trace.TraceInformation("Insert WhatsApp To Android Chat List Success,chat_id=" + chat_id);
            });
            //创建触发器
            _whatsAppDb.CreateTrigger();
            // Triggers are recreated before the commit, so they are part of the same transaction.
            // If any insert throws, control leaves InsertDb before this point, with no commit and
            // no trigger re-creation.
            _whatsAppDb.CommitTran();
            // CheckPoint runs only after a commit has completed.
            _whatsAppDb.CheckPoint();

            // The method has no false path; failure shows up only as an exception.
            return true;
        }

        /// <summary>
        /// 拷贝所有附件
        /// </summary>
        /// <param name="sourcePath">源文件根路径</param>
        public List<WAMedia> CopyAttachments(string sourcePath)
        {
            // Collects the WAMedia objects whose file was actually copied; media skipped for any
            // reason is left out.
            List<WAMedia> resultmedia = new List<WAMedia>();
            this._sourceData.ForEach(chat =>
            {
                chat.Messages.ForEach(message =>
                {
                    if (message.Media != null)
                    {
                        //源路径
                        string sp = string.IsNullOrEmpty(message.Media.iOSManifestPath) ? message.Media.MediaLocalPath : message.Media.iOSManifestPath;
                        // Source precedence is iOSManifestPath, then MediaLocalPath, then
                        // AndroidToAndroidPath; media with none of these is skipped.
                        if (string.IsNullOrEmpty(sp))
                        {
                            sp = message.Media.AndroidToAndroidPath;
                        }
                        if (!string.IsNullOrEmpty(sp))
                        {
                            // A leading slash or backslash is removed because Path.Combine would
                            // otherwise return the rooted part alone and ignore sourcePath.
                            if (sp.StartsWith("\\") || sp.StartsWith("/"))
                            {
                                sp = sp.Substring(1);
                            }
                            sp = Path.Combine(sourcePath, sp);
                            // The Android storage prefix is stripped in place, so
                            // "/storage/emulated/0/WhatsApp/Media/x.jpg" becomes "Media/x.jpg".
                            // The change stays on the WAMedia object and affects the file_path
                            // InsertDb builds if InsertDb runs afterwards.
                            if (!string.IsNullOrEmpty(message.Media.AndroidToAndroidPath) && message.Media.AndroidToAndroidPath.StartsWith("/storage/emulated/0/WhatsApp/"))
                            {
                                message.Media.AndroidToAndroidPath = message.Media.AndroidToAndroidPath.Replace("/storage/emulated/0/WhatsApp/", "");
                            }
                            //目标路径
                            string targetRelativePath = string.IsNullOrEmpty(message.Media.AndroidToAndroidPath) ? message.Media.MediaLocalPath : message.Media.AndroidToAndroidPath;
                            // The target keeps the Android-relative path when there is one, and
                            // otherwise reuses MediaLocalPath as a path under _targetPath; with
                            // neither, the item is skipped.
                            if (string.IsNullOrEmpty(targetRelativePath))
                            {
                                return;
                            }
                            if (targetRelativePath.StartsWith("\\") || targetRelativePath.StartsWith("/"))
                            {
                                targetRelativePath = targetRelativePath.Substring(1);
                            }

                            string tp = Path.Combine(_targetPath, targetRelativePath);
                            // Targets that resolve outside _targetPath, for example through "..",
                            // are skipped without copying.
                            if (!IsUnderFolder(_targetPath, tp))
                            {
                                return;
                            }

                            if (!Directory.Exists(Path.GetDirectoryName(tp)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(tp));
                            }
                            // A missing source file is skipped without error, and an existing
                            // target is overwritten.
                            if (File.Exists(sp))
                            {
                                File.Copy(sp, tp, true);
                                resultmedia.Add(message.Media);
                            }
                        }
                    }
                });
            });
            return resultmedia;
        }

        /// <summary>
        /// Both paths are made absolute with Path.GetFullPath, so ".." segments are resolved before
        /// the comparison; an empty base folder means the current directory.
        /// </summary>
        private static bool IsUnderFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator keeps a sibling such as "/data/t2/a" from matching the root
            // "/data/t".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(path);
            // The prefix test ignores case on every platform.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        #region 获取Android超媒体类
        /// <summary>
        /// Splits VCardString on the vCard separator, dropping empty pieces, and returns the bytes
        /// the HTTP service at _ipAndPort produces for that list. Media and VCardString must be
        /// non-null.
        /// </summary>
        private byte[] GetAndroidContacts(WAMessage ms)
        {
            return new HttpWhatsApp(_ipAndPort).GetJavaArrayListContacts(ms.Media.VCardString.Split(new string[] { "_$!<VCard-Separator>!$_" }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Builds a MediaData from the message's media and returns the byte array the HTTP service
        /// produces for it, or null when there is no media. As a side effect, it sets
        /// Media.iOSToAndroidPath by the same rule as the message_media row whenever MediaLocalPath
        /// is set.
        /// </summary>
        private byte[] GetAndroidClass(WAMessage ms)
        {
            if (ms.Media == null) { return null; }
            // The single MediaKey value fills the media, hmac and cipher key fields, and the
            // timestamp uses the same millisecond conversion as the database rows.
            MediaData mediaData = new MediaData
            {
                autodownloadRetryEnabled = false,
                directPath = ms.Media.DirectPath,
                mediaKeyBase64 = ms.Media.MediaKey,
                fileSize = ms.Media.FileSize,
                gifAttribution = ms.MessageType == MessageType.Gif ? 1 : 0,
                hasStreamingSidecar = false,
                height = (int)ms.Media.Longitude,
                width = (int)ms.Media.Latitude,
                hmacKeyBase64 = ms.Media.MediaKey,
                cipherKeyBase64 = ms.Media.MediaKey,
                mediaJobUuid = string.IsNullOrEmpty(ms.Media.MediaLocalPath) ? null : Path.GetFileNameWithoutExtension(ms.Media.MediaLocalPath),
                mediaKeyTimestampMs = GetAndroidTime(ms.Media.MediaUrlDate),
                showDownloadedBytes = false,
                thumbnailHeightWidthRatio = (float)(ms.Media.Longitude / ms.Media.Latitude),
                transcoded = true,
                transferred = true
            };
            if (!string.IsNullOrEmpty(ms.Media.MediaLocalPath))
            {
                ms.Media.iOSToAndroidPath = GetAndroidPath(ms.FromMe, ms.Media.MimeType, ms.MessageType, Path.GetFileName(ms.Media.MediaLocalPath));
                mediaData.filePath = ms.Media.iOSToAndroidPath;
            }
            return new HttpWhatsApp(_ipAndPort).GetJavaMediaDataBean(mediaData);
        }
        #endregion

        #region 时间转换
        /// <summary>
        /// 获取安卓中的时间格式
        /// </summary>
        /// <param name="createTime">创建日期</param>
        /// <returns></returns>
        private long GetAndroidTime(DateTime createTime)
        {
            // Milliseconds since the Unix epoch base, moved by the whole hours of the local UTC
            // offset in effect now. At UTC+8 the base moves 8 hours, so a time one second after
            // that base gives 1000. Only whole hours of the offset are used, and times before the
            // base give negative values.
            DateTime oldtime = new DateTime(1970, 1, 1).AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours);

            var ts = createTime - oldtime;

            return (long)ts.TotalMilliseconds;
        }//转换成毫秒
        #endregion

        /// <summary>
        /// 获取安卓路径
        /// </summary>
        /// <returns></returns>
        private string GetAndroidPath(bool fromMe, string mimeType, MessageType messageType, string iOSToAndroidPath)
        {
            // Picks a Media subfolder by message type, adds "Sent/" for outgoing messages and
            // appends the given name, so callers pass only a file name. Types not listed fall back
            // to WhatsApp Documents.
            switch (messageType)
            {
                case MessageType.图片:
                    return "Media/WhatsApp Images/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
                case MessageType.Gif:
                    return "Media/WhatsApp Animated Gifs/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
                case MessageType.音频:
                    // Only the exact mime string "audio/ogg; codecs=opus" goes to Voice Notes; any
                    // other 音频 goes to WhatsApp Audio.
                    if (mimeType == "audio/ogg; codecs=opus")//如果是语音
                    {
                        return "Media/WhatsApp Voice Notes/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
                    }
                    else
                    {
                        return "Media/WhatsApp Audio/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
                    }
                case MessageType.Document:
                    // Documents with an audio mime type go to WhatsApp Audio; mimeType must be
                    // non-null here.
                    if (mimeType.StartsWith("audio"))
                    {
                        return "Media/WhatsApp Audio/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
                    }
                    else
                    {
                        return "Media/WhatsApp Documents/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
                    }
                case MessageType.贴图:
                    return "Media/WhatsApp Stickers/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
                case MessageType.视频:
                    return "Media/WhatsApp Video/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
                default:
                    return "Media/WhatsApp Documents/" + (fromMe ? "Sent/" : "") + iOSToAndroidPath;
            }
        }

        private long GetMessageType(MessageType messageType)
        {
            // Maps each listed type to its fixed code. System gives -1, and any type not listed,
            // such as Text, gives 0.
            long returnvalue = 0;
            switch (messageType)
            {
                case MessageType.Document:
                    returnvalue = 9;
                    break;
                case MessageType.图片:
                    returnvalue = 1;
                    break;
                case MessageType.贴图:
                    returnvalue = 20;
                    break;
                case MessageType.视频:
                    returnvalue = 3;
                    break;
                case MessageType.Gif:
                    returnvalue = 13;
                    break;
                case MessageType.VCard:
                    returnvalue = 4;
                    break;
                case MessageType.联系人组:
                    returnvalue = 14;
                    break;
                case MessageType.音频:
                    returnvalue = 2;
                    break;
                case MessageType.群通知:
                    returnvalue = 5;
                    break;
                case MessageType.群设置消息:
                    returnvalue = 16;
                    break;
                case MessageType.System:
                    returnvalue = -1;
                    break;

            }
            return returnvalue;
        }
    }
}
