/*
 * Reads the Android WhatsApp msgstore database found in a backup folder and turns its chats,
 * messages, media, calls and group data into WA* model objects. The constructor opens the database
 * only when Databases/msgstore.db exists, and otherwise GetWAChats and GetWACalls return null.
 * GetWAChats first loads every message_media row into a field, then for each chat fills group
 * info, messages (GetWAMessage calls GetWAMedia for each message), group members and a
 * member-change record. Attachments are copied from the backup into
 * Media/<jid>/<c1>/<c2>/<uuid><ext> after checking that both target and source stay inside their
 * folders. Progress is reported through ConvertUniversalProgress after each message and each chat.
 */
using calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;
using calriVio.DB.WhatsApp;
using calriVio.DB.WhatsApp.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using AndroidEntity = calriVio.DB.WhatsApp.AndroidEntity;

namespace calriVio.Service.WhatsApp.Merge
{
    public class FromGoogleBackup
    {
        /// <summary>
        /// Raised with a value on a 0 to 100 scale and a label: the chat account once a chat is
        /// finished, or the media name or text after each message.
        /// </summary>
        public event Action<double, string> ConvertUniversalProgress;

        string _backupPath;
        string _backupMediaPath;
        AndroidWhatsAppDb _whatsAppDb;
        /// <summary>
        /// When null or empty, GetVCardName returns null for contact messages that have no data.
        /// </summary>
        List<WhatsAppContactData> whatsAppContactDatas;
        /// <summary>
        /// When null or empty, GetMediaData falls back to parsing the path out of the message
        /// thumbnail bytes.
        /// </summary>
        List<MediaData> whatsAppMediaDatas;
        /// <summary>
        /// Filled at the start of GetWAChats; GetWAMedia searches it by message row id to find the
        /// attachment's media job uuid.
        /// </summary>
        List<calriVio.DB.WhatsApp.AndroidEntity.message_media> message_mediaList;
        /// <summary>
        /// Share of the 100-point range taken by one chat, set in GetWAChats and read by
        /// GetWAMessage to place per-message progress.
        /// </summary>
        double _chatProgressStep;

        public FromGoogleBackup(string backupPath)
        {
            _backupPath = backupPath;
            var dbFile = Path.Combine(_backupPath, @"Databases", @"msgstore.db");
            if (File.Exists(dbFile))
                _whatsAppDb = new AndroidWhatsAppDb(dbFile);

            // Destination root for copied attachments; IsInsideFolder checks every target path
            // against it.
            _backupMediaPath = Path.Combine(_backupPath, @"Media");
        }

        public List<WAChat> GetWAChats(List<string> SessionNameList = null)
        {
            // Returns null rather than an empty list when no database was found.
            if (_whatsAppDb == null) return null;
            // Must run before any message is converted, because GetWAMedia reads this list.
            message_mediaList = _whatsAppDb.GetMessage_Medias();
            Trace.TraceInformation(string.Format("Find Message_mMedia Count{0}!", message_mediaList.Count));
            var chats = new List<WAChat>();
            //get chats
            var chat_Lists = new List<AndroidEntity.chat_list>();
            // An empty session list behaves like null and loads all chats.
            if (SessionNameList != null && SessionNameList.Count > 0)
                SessionNameList.ForEach(i =>
                {
                    chat_Lists.AddRange(_whatsAppDb.GetChat_Session_Lists(i));
                });
            else
                chat_Lists = _whatsAppDb.GetChat_Lists();
            var currentprogress = 0.0;
            // Example: 4 chats give a step of 25. With no chats the division yields infinity, but
            // the loop below then does nothing.
            _chatProgressStep = 100.0 / chat_Lists.Count;
            //下面开始转换聊天记录
            chat_Lists.ForEach(cl =>
            {
                // Chat progress runs from 0 to 100. Per-message progress inside GetWAMessage
                // moves from the previous chat's value up to this value by the fraction of messages done.
                var totalprogress = ++currentprogress / chat_Lists.Count * 100;
                var chat = new WAChat();
                chat.ChatAccount = cl.key_remote_jid;
                chat.ChatName = cl.subject;
                if (chat.ChatName == null)
                    chat.ChatName = chat.ChatAccount.Split('@')[0];
                chat.Archived = cl.archived;
                // Uses creation when it is positive and otherwise sort_timestamp, which must then
                // have a value.
                chat.CreateTime = GetDateTime((cl.creation ?? 0) > 0 ? cl.creation.Value : cl.sort_timestamp.Value);
                chat.AndroidData = cl;
                chat.AndroidJid = _whatsAppDb.GetJid(chat.ChatAccount);
                // AndroidChat is looked up only when a jid row exists for the account.
                if (chat.AndroidJid != null)
                    chat.AndroidChat = _whatsAppDb.GetChat(chat.AndroidJid._id);
                // Besides returning group info, this call sets chat.IsGroup.
                chat.GroupInfo = GetGroupInfo(chat);
                chat.Messages = GetWAMessage(chat, totalprogress);
                // Chats with no messages keep the default last message date and text.
                if (chat.Messages.Any())
                {
                    chat.LastMsgDate = chat.Messages.Max(p => p.MessageDate);
                    // If several messages share the latest date, LastOrDefault takes the one
                    // latest in list order, which is the one with the highest Sort.
                    chat.LastMsgText = chat.Messages.LastOrDefault(p => p.MessageDate == chat.LastMsgDate).Text;
                }
                chat.GroupMembers = GetGroupMembers(chat);
                chat.GroupMembersChange = GetGroupMembersChange(chat);
                chats.Add(chat);

                // Reported after all of the chat's data is built, at exactly this chat's end
                // value.
                ConvertUniversalProgress?.Invoke(totalprogress, chat.ChatAccount);
            });
            return chats;
        }

        public List<WACall> GetWACalls()
        {
            if (_whatsAppDb == null) return null;
            return _whatsAppDb.GetCalls();
        }

        private WAGroupMembersChange GetGroupMembersChange(WAChat chat)
        {
            // Jids ending in @s.whatsapp.net are treated as one-to-one chats and every other jid
            // as a group; the same test appears in GetGroupMembers and GetGroupInfo.
            if (chat.ChatAccount.EndsWith("@s.whatsapp.net"))
                return null;
            // Builds a single fixed change record dated at the chat's creation time, with a
            // constant change type and hash.
            return new WAGroupMembersChange
            {
                ChangeDate = chat.CreateTime,
                ChangeType = 3,
                GroupJID = chat.ChatAccount,
                HashBeforeChange = "2jmj7l5r"
            };
        }

        private List<WAGroupMember> GetGroupMembers(WAChat chat)
        {
            if (chat.ChatAccount.EndsWith("@s.whatsapp.net"))
                return null;
            List<WAGroupMember> wAGroupMembers = new List<WAGroupMember>();
            var androidGroupMembers = _whatsAppDb.GetGroup_Participants(chat.ChatAccount);
            androidGroupMembers.ForEach(p =>
            {
                var groupMember = new WAGroupMember();
                // IsActive is copied from the chat's archived flag, so every member of one chat
                // gets the same value.
                groupMember.IsActive = chat.Archived;
                // Only the participant admin value 2 counts as admin; the same value selects the
                // creator in GetGroupInfo.
                groupMember.IsAdmin = p.admin == 2;
                groupMember.MemberJID = p.jid;
                groupMember.AndroidData = p;
                wAGroupMembers.Add(groupMember);
            });
            return wAGroupMembers;
        }

        private WAGroupInfo GetGroupInfo(WAChat chat)
        {
            if (chat.ChatAccount.EndsWith("@s.whatsapp.net"))
            {
                chat.IsGroup = false;
                return null;
            }
            chat.IsGroup = true;
            WAGroupInfo gi = null;
            var androidGroupMembers = _whatsAppDb.GetGroup_Participants(chat.ChatAccount);
            // Each participant with admin value 2 replaces gi, so the last such participant in the
            // returned order becomes creator and subject owner. A group with no such participant
            // gets null.
            androidGroupMembers.ForEach(p =>
            {
                if (p.admin != 2)//是成员
                    return;
                gi = new WAGroupInfo();
                gi.CreationDate = chat.CreateTime;
                gi.CreatorJID = p.jid;
                gi.SubjectOwnerJID = p.jid;
                gi.SubJectTimeStamp = chat.CreateTime;
            });
            return gi;
        }

        private List<WAMessage> GetWAMessage(WAChat chat, double totalprogress)
        {
            var currentprogress = 0.0;
            var messages = new List<WAMessage>();
            var wamessages = _whatsAppDb.GetMessages(chat.ChatAccount);
            // OrderBy is a stable sort, so messages with equal timestamps keep the order the
            // database returned.
            wamessages = wamessages.OrderBy(j => j.timestamp).ToList();
            // Sort numbers the messages from 1 in that order.
            int sort = 1;
            wamessages.ForEach(ms =>
            {
                // Fraction of this chat's messages already handled; the 3rd of 4 messages gives
                // 0.75.
                var progress = ++currentprogress / wamessages.Count;
                var message = new WAMessage();
                message.FromMe = ms.key_from_me;
                message.StanzaID = ms.key_id;
                message.Sort = sort++;
                message.MessageDate = GetDateTime(ms.timestamp.Value);
                message.RecipientCount = Convert.ToInt32(ms.recipient_count ?? 0);
                // A receipt_server_timestamp of -1 makes the send time fall back to
                // received_timestamp.
                message.SendTime = GetDateTime(ms.receipt_server_timestamp.Value == -1 ? ms.received_timestamp.Value : ms.receipt_server_timestamp.Value);
                message.ReceivedTime = GetDateTime(ms.received_timestamp.Value);
                // Outgoing messages get only FromAccount and incoming ones only ToAccount, both
                // resolved by GetAccountForKeyId.
                message.FromAccount = message.FromMe ? GetAccountForKeyId(ms, message) : null;
                message.ToAccount = message.FromMe ? null : GetAccountForKeyId(ms, message);
                // If the lookup gave null, the chat jid is used as sender so that at least one
                // account is set.
                if (message.FromAccount == null && message.ToAccount == null)
                {
                    message.FromAccount = ms.key_remote_jid;
                }
                // Default flags; the branches below replace them outright rather than adding to
                // them, for group invites, group and video messages.
                message.Flags = Flags.KnownMessageSchemaFlag | Flags.UnknownToChk_0x20000Flag | Flags.HasMediaAttachmentFlag;
                message.MessageType = GetMessageType(ms);
                if (message.MessageType != MessageType.Unknown)
                {
                    // Section id is the message month as yyyy-MM, prefixed with "doc-" when
                    // media_wa_type is 9.
                    message.MediaSectionID = (ms.media_wa_type == 9 ? "doc-" : "") + message.MessageDate.ToString(@"yyyy-MM");
                }
                if (message.MessageType == MessageType.GroupInvite)
                    message.Flags = Flags.HasNoUrlFlag;
                else if (message.MessageType == MessageType.Group)
                    message.Flags = Flags.GroupChatInfoAddedFlag;
                else if (message.MessageType == MessageType.Video)
                    message.Flags = Flags.HasQuotedMessageFlag;
                // Type 0 messages take their text from data; every other type uses the caption, or
                // an empty string when there is none.
                message.Text = ms.media_wa_type == 0 ? ms.data : (string.IsNullOrEmpty(ms.media_caption) ? "" : ms.media_caption);

                message.AndroidData = ms;
                message.Media = GetWAMedia(ms);
                messages.Add(message);

                // Example: step 25, chat end value 50 and progress 0.75 give 50 - 25 * 0.25 =
                // 43.75, so progress climbs from the previous chat's end to this one's.
                ConvertUniversalProgress?.Invoke(totalprogress - _chatProgressStep * (1 - progress), message.Media != null ? message.Media.MediaName : message.Text);
            });
            return messages;
        }

        /// <summary>
        /// 获取该消息的联系人或群拥有者
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private string GetAccountForKeyId(AndroidEntity.messages ms, WAMessage message)
        {
            // For one-to-one chats, outgoing messages return the chat jid and incoming ones return
            // remote_resource, with no receipt lookup.
            if (ms.key_remote_jid.EndsWith("@s.whatsapp.net"))
                return ms.key_from_me ? ms.key_remote_jid : ms.remote_resource;
            var receipts = _whatsAppDb.GetReceipts(ms.key_id);
            message.AndroidReceipts = receipts;//假如不能为null，后面方法中引用不到
            //从接受记录表中获取发送者，因为群聊情况下发送者是群
            var remote_resource = receipts?.remote_resource;
            // For groups a non-empty remote_resource from the receipts row wins; otherwise the
            // same outgoing/incoming rule as above applies.
            return !string.IsNullOrEmpty(remote_resource) ? remote_resource : ms.key_from_me ? ms.key_remote_jid : ms.remote_resource;
        }

        private WAMedia GetWAMedia(AndroidEntity.messages ms)
        {
            // Text messages (type 0) have no media, so Media stays null and the progress label in
            // GetWAMessage uses the text.
            if (ms.media_wa_type == 0)
                return null;
            var media = new WAMedia();
            media.AuthorName = string.IsNullOrEmpty(ms.media_caption) ? ms.media_name : ms.media_caption;
            media.FileSize = Convert.ToInt64(ms.media_size ?? 0);
            // Latitude and longitude must have values here, for every media type.
            media.Latitude = ms.latitude.Value;
            media.Longitude = ms.longitude.Value;
            media.MediaCaption = ms.media_caption;
            media.MediaDuration = Convert.ToInt32(ms.media_duration ?? 0);
            media.MediaHash = ms.media_hash;
            //联系人处理
            var vCardNames = GetVCardName(ms);
            // Set only for contact types 4 and 14, as decided by GetVCardName.
            if (vCardNames != null)
            {
                media.VCardName = vCardNames[0];
                media.VCardString = vCardNames[1];
            }
            var mediaData = GetMediaData(ms);
            // Makes sure the Media folder exists even when nothing ends up being copied.
            CreateFolder(_backupPath, "Media");
            var filefolder = "";
            mediaData.mediaJobUuid = message_mediaList?.FirstOrDefault(j => j.message_row_id == ms._id)?.media_job_uuid;//附件的文件名称
            mediaData.key_remote_jid = ms.key_remote_jid;
            media.MediaLocalPath = mediaData?.filePath;
            if (!string.IsNullOrEmpty(media.MediaLocalPath))
            {
                // Strips one leading separator and turns backslashes into slashes so Path.Combine
                // treats the path as relative; "\Media\x.jpg" becomes "Media/x.jpg".
                if (media.MediaLocalPath.StartsWith("\\") || media.MediaLocalPath.StartsWith("/"))
                {
                    media.MediaLocalPath = media.MediaLocalPath.Substring(1);
                }
                if (media.MediaLocalPath.Contains("\\"))
                {
                    media.MediaLocalPath = media.MediaLocalPath.Replace("\\", "/");//便于后面创建文件夹
                }
                media.MediaReallyLocalPath = Path.Combine(_backupPath, media?.MediaLocalPath);
                media.AndroidToAndroidPath = mediaData?.filePath;//用于安卓转安卓
                // When no message_media row matched this message mediaJobUuid is null. Then, as
                // with a one-character uuid, filefolder stays empty and the target lands
                // in the current directory, which the next check rejects unless that directory is
                // inside Media.
                if (mediaData.mediaJobUuid?.Length > 1)
                {
                    // The first two characters of the uuid become two nested folders: a uuid
                    // starting "ab" lands in Media/<jid>/a/b.
                    filefolder = Path.Combine(_backupMediaPath, mediaData.key_remote_jid, mediaData.mediaJobUuid.Substring(0, 1), mediaData.mediaJobUuid.Substring(1, 1));
                }
                // The file is renamed to the uuid plus the original path's extension, such as
                // ".jpg", or no extension when none is found.
                var filename = mediaData.mediaJobUuid + TryGetExtension(mediaData.filePath);
                var targetfile = Path.Combine(filefolder, filename);
                // A target that resolves outside Media, for example through a jid containing "..",
                // is rejected and no file is copied.
                if (IsInsideFolder(_backupMediaPath, targetfile))
                {
                    CreateFolder(filefolder, "");
                    // From here filefolder holds the full target file path, not a folder.
                    filefolder = targetfile;
                    var sourcefile = Path.Combine(_backupPath, mediaData?.filePath);//复制附件、vCard
                    // The source must also resolve inside the backup root and exist; an existing
                    // target is overwritten.
                    if (IsInsideFolder(_backupPath, sourcefile) && File.Exists(sourcefile))
                        File.Copy(sourcefile, filefolder, true);
                    // The stored path becomes relative to the backup root by removing the root
                    // text, leaving a leading separator.
                    mediaData.filePath = filefolder.Replace(_backupPath, "");
                }
                else
                {
                    // With a null path the check below is skipped and MediaLocalPath keeps the
                    // normalized relative path.
                    mediaData.filePath = null;
                }
            }
            // MediaLocalPath becomes an absolute path only when the copied file actually exists.
            if (!string.IsNullOrEmpty(mediaData?.filePath))
            {
                var localfile = Path.Combine(_backupPath, mediaData?.filePath);
                if (File.Exists(localfile))
                {
                    media.MediaLocalPath = localfile;
                }
            }
            media.MediaName = ms.media_name;
            media.MediaOrigin = ms.origin;
            media.MediaUrl = ms.media_url;
            media.MediaUrlDate = GetDateTime(ms.timestamp.Value);
            media.MimeType = ms.media_mime_type;
            // directPath and the media key come only from whatsAppMediaDatas entries; the
            // thumbnail fallback fills in filePath alone.
            media.DirectPath = mediaData?.directPath;//此为安卓转苹果的关键项
            media.MediaKey = mediaData?.mediaKeyBase64;//此为安卓转苹果的关键项

            return media;
        }

        private MediaData GetMediaData(AndroidEntity.messages ms)
        {
            if (whatsAppMediaDatas != null && whatsAppMediaDatas.Count > 0)
            {
                // Matches on the message row id and can yield null when no entry matches.
                return whatsAppMediaDatas.FirstOrDefault(p => p._id == ms._id);
            }
            return AnalyseThumb_ImageData(ms.thumb_image);
        }

        /// <summary>
        /// Scans the thumbnail blob for the ASCII text "media/" in any case. The byte just before
        /// the match is taken as the path length, and that many bytes from the match start are read
        /// as UTF-8. With no match, filePath stays null.
        /// </summary>
        private MediaData AnalyseThumb_ImageData(byte[] thumb_image)
        {
            var mediaData = new MediaData();
            if (thumb_image != null)
            {
                for (int i = 0; i < thumb_image.Length; i++)
                {
                    var destinationArray = new byte[6];
                    // Stops once fewer than 6 bytes remain after position i.
                    if (i > thumb_image.Length - 6)
                        break;
                    Array.Copy(thumb_image, i, destinationArray, 0, 6);
                    var @string = Encoding.ASCII.GetString(destinationArray);
                    if ("media/".Equals(@string.ToLower()))
                    {
                        var count = Convert.ToInt32(thumb_image[i - 1]);
                        destinationArray = new byte[count];
                        Array.Copy(thumb_image, i, destinationArray, 0, count);
                        mediaData.filePath = Encoding.UTF8.GetString(destinationArray);
                        destinationArray = null;
                        break;
                    }
                }
            }
            return mediaData;
        }

        private string[] GetVCardName(AndroidEntity.messages ms)
        {
            // Only contact types 4 and 14 produce a result; every other type returns null.
            if (ms.media_wa_type == 4 || ms.media_wa_type == 14)
            {
                // When data is present it is returned as the vCard with media_name as the name.
                if (!string.IsNullOrEmpty(ms.data))
                {
                    return new string[] { ms.media_name, ms.data };
                }
                // Separators used to join several names and several vCards into one string each.
                var String_VCard_Separator = "_$!<VCard-Separator>!$_";
                var String_Name_Separator = "_$!<Name-Separator>!$_";
                if (whatsAppContactDatas != null && whatsAppContactDatas.Count > 0)
                {
                    var cts = whatsAppContactDatas.FirstOrDefault(t => t._id == ms._id)?.contactList;
                    var formattedName = ms.media_name;
                    string vCard = null;
                    // The name starts with media_name and each card's formatted name is appended
                    // after the name separator; the vCards are joined with the vCard separator.
                    // Two cards named A and B give media_name + sep + A + sep + B.
                    foreach (var item in cts)
                    {
                        // Each contact string is parsed with the Thought.vCards library to read
                        // its formatted name.
                        var vcard = new Thought.vCards.vCard(new StringReader(item));
                        if (!string.IsNullOrEmpty(vcard.FormattedName))
                        {
                            formattedName += String_Name_Separator + vcard.FormattedName;
                        }
                        if (!string.IsNullOrEmpty(vCard))
                            vCard += String_VCard_Separator + item;
                        else
                            vCard = item;
                    }
                    return new string[] { formattedName, vCard };
                }
            }
            return null;
        }

        private MessageType GetMessageType(AndroidEntity.messages wamessage)
        {
            // Types not listed stay Unknown, which makes GetWAMessage skip the media section id.
            var messageType = MessageType.Unknown;
            long media_wa_type = wamessage.media_wa_type;
            switch (media_wa_type)
            {
                case 7L:
                case 8L:
                    messageType = MessageType.Document;
                    break;
                case 9L:
                    messageType = MessageType.Document;
                    break;
                case 1L:
                    messageType = MessageType.Image;
                    break;
                case 20L:
                    messageType = MessageType.GroupInvite;
                    break;
                case 3L:
                    messageType = MessageType.Video;
                    break;
                case 13L:
                    messageType = MessageType.Gif;
                    break;
                case 4L:
                    messageType = MessageType.Contact;
                    break;
                case 14L:
                    messageType = MessageType.Group;
                    break;
                case 2L:
                    messageType = MessageType.Audio;
                    break;
                case 5L:
                    messageType = MessageType.GifVideo;
                    break;
                case 16L:
                    messageType = MessageType.GroupSubject;
                    break;
                case 11L:
                    messageType = MessageType.Contact;
                    break;
                case -1L:
                    messageType = MessageType.Null50;
                    break;
                case 0L:
                    // A type 0 message with a non-zero media size is classed as Null50.
                    if (wamessage.media_size != 0)
                    {
                        messageType = MessageType.Null50;
                    }
                    break;
            }
            if (!string.IsNullOrEmpty(wamessage.remote_resource))
            {
                if (wamessage.remote_resource == "0@s.whatsapp.net")
                {
                    messageType = MessageType.Null50;
                }
            }
            return messageType;
        }

        private DateTime GetDateTime(double androidTime)
        {
            // A zero timestamp is replaced by the current time.
            if (androidTime == 0)
                androidTime = GetAndroidTime(DateTime.UtcNow);
            // The epoch is built in UTC and the result is passed through ToLocalTime, so it is
            // given in the machine's zone.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            try
            {
                // The sign is dropped, so negative values count as positive. If AddMilliseconds
                // throws for an out-of-range value, the UTC epoch is returned without local
                // conversion.
                dt = dt.AddMilliseconds(Math.Abs(androidTime)).ToLocalTime();
            }
            catch (Exception ex)
            {
                Trace.TraceWarning($"convert DateTime of <{androidTime}> failed: {ex.Message}");
            }
            return dt;
        }

        private long GetAndroidTime(DateTime createTime)
        {
            // Uses the same epoch as GetDateTime, so a round trip through both methods is
            // consistent.
            var dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var timeSpan = createTime - dt;
            // The cast truncates any fractional milliseconds toward zero.
            return (long)timeSpan.TotalMilliseconds;
        }

        /// <summary>
        /// The root gets exactly one trailing separator, so a sibling such as "Media2" does not
        /// count as inside "Media". Comparison ignores case, an empty base means the current
        /// directory, and any path error returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                var root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                var full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string CreateFolder(string folder, string sub)
        {
            // With an empty sub the folder itself is created; existing folders are left alone.
            folder = Path.Combine(folder, sub);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        /// <summary>
        /// Tries Path.GetExtension first. If it throws or returns empty, it takes the text from the
        /// last dot, but rejects it when a separator follows the dot. For "a.b/c" that gives
        /// ".b/c", which is dropped, so the result is "".
        /// </summary>
        public static string TryGetExtension(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            string result = "";
            try
            {
                result = Path.GetExtension(path);
            }
            catch (Exception)
            {
                result = "";
            }
            if (string.IsNullOrEmpty(result))
            {
                try
                {
                    int dotIndex = path.LastIndexOf(".");
                    if (dotIndex > 0)
                    {
                        result = path.Substring(dotIndex, path.Length - dotIndex);
                        if (result.Contains("\\") || result.Contains("/"))
                        {
                            result = "";
                        }
                    }
                }
                catch
                {
                    result = "";
                }
            }
            return result;
        }
    }
}
