/*
 * Reads an Android WhatsApp backup folder and turns it into WAChat objects with their messages,
 * media and group data. The constructor opens msgstore.db and, when present, loads contact.json
 * and media.json, whose entries are matched to messages by _id. GetWAChats visits every chat_list
 * row inside one transaction, with triggers cleared until the end. For each chat it builds group
 * info, messages, members and a membership change, and reports progress through
 * ConvertUniversalProgress. Android timestamps are treated as milliseconds since the Unix epoch
 * and returned in local time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Thought.vCards;
using calriVio.Core;
using calriVio.DB.WhatsApp;
using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.DB.WhatsApp.Model;
using calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;
using Newtonsoft.Json;

namespace calriVio.Service.WhatsApp.Merge
{
    /// <summary>
    /// Each instance is tied to one backup folder, and the database handle opened in the
    /// constructor is used by every later call.
    /// </summary>
    public class FromAndroid
    {
        private string _backupPath;
        private AndroidWhatsAppDb _whatsAppDb;

        /// <summary>
        /// Stays null when contact.json is missing; GetVCardName then returns null for contact
        /// messages that have no inline data.
        /// </summary>
        private List<WhatsAppContactData> whatsAppContactDatas;
        /// <summary>
        /// Stays null when media.json is missing; every media item then gets a null local path,
        /// direct path and media key.
        /// </summary>
        private List<MediaData> whatsAppMediaDatas;

        public FromAndroid(string backupPath)
        {
            _backupPath = backupPath;
            // The database is opened here but no transaction is started until GetWAChats runs.
            _whatsAppDb = new AndroidWhatsAppDb(Path.Combine(_backupPath, "msgstore.db"));
            if (new FileInfo(Path.Combine(_backupPath, "contact.json")).Exists)
            {
                whatsAppContactDatas = JsonConvert.DeserializeObject<List<WhatsAppContactData>>(File.ReadAllText(Path.Combine(_backupPath, "contact.json")));
            }
            if (new FileInfo(Path.Combine(_backupPath, "media.json")).Exists)
            {
                whatsAppMediaDatas = JsonConvert.DeserializeObject<List<MediaData>>(File.ReadAllText(Path.Combine(_backupPath, "media.json")));
            }
        }
        /// <summary>
        /// Receives a percentage and a label, which is the chat account for chat steps and the
        /// media name or text for message steps.
        /// </summary>
        public event Action<double, string> ConvertUniversalProgress;
        public List<WAChat> GetWAChats(List<string> SessionNameList = null)
        {
            // Triggers are cleared inside the transaction and recreated before the commit, so the
            // reads and any writes in the loop run with them off.
            _whatsAppDb.BeginTran();
            _whatsAppDb.ClearTrigger();
            List<WAChat> chats = new List<WAChat>();
            List<chat_list> chat_Lists = _whatsAppDb.GetChat_Lists();
            double currentprogress = 0;
            chat_Lists.ForEach(cl =>
            {
                // Per-chat percentage: with 4 chats, the third gives 3 / 4 * 100 = 75.
                double progress = (++currentprogress) / chat_Lists.Count * 100d;
                // CreateTime falls back to sort_timestamp when creation is null or not positive;
                // if both are null, .Value throws.
                WAChat chat = new WAChat()
                {
                    ChatAccount = cl.key_remote_jid,
                    ChatName = cl.subject,
                    Archived = cl.archived,
                    CreateTime = GetDateTime((cl.creation == null || cl.creation <= 0) ? cl.sort_timestamp.Value : cl.creation.Value),
                    AndroidData = cl
                };
                if (chat.ChatName == null)
                {
                    //不能删除！
                    chat.ChatName = chat.ChatAccount.Split('@')[0];
                }
                // GetJid can return null, and in that case AndroidChat is left unset.
                chat.AndroidJid = _whatsAppDb.GetJid(chat.ChatAccount);
                if (chat.AndroidJid != null)
                {
                    chat.AndroidChat = _whatsAppDb.GetChat(chat.AndroidJid._id);
                }
                // The group helpers return null for private chats, whose account ends in
                // "@s.whatsapp.net".
                chat.GroupInfo = GetGroupInfo(chat);
                chat.Messages = GetWAMessage(chat, progress);
                chat.GroupMembers = GetGroupMembers(chat);
                chat.GroupMembersChange = GetGroupMembersChange(chat);
                chats.Add(chat);
                ConvertUniversalProgress?.Invoke(progress, chat.ChatAccount);
            });
            _whatsAppDb.CreateTrigger();
            _whatsAppDb.CommitTran();
            _whatsAppDb.CheckPoint();
            return chats;
        }

        /// <summary>
        /// Group chats get exactly one change record, dated at chat creation, with change type 3
        /// and a fixed hash string.
        /// </summary>
        private WAGroupMembersChange GetGroupMembersChange(WAChat chat)
        {
            if (chat.ChatAccount.EndsWith("@s.whatsapp.net"))
            {
                return null;
            }
            return new WAGroupMembersChange() { ChangeDate = chat.CreateTime, ChangeType = 3, GroupJID = chat.ChatAccount, HashBeforeChange = "2jmj7l5r" };
        }

        /// <summary>
        /// Builds one member per participant row. IsActive copies the chat's Archived flag, and
        /// only admin code 2 counts as admin.
        /// </summary>
        private List<WAGroupMember> GetGroupMembers(WAChat chat)
        {
            if (chat.ChatAccount.EndsWith("@s.whatsapp.net"))
            {
                return null;
            }
            List<WAGroupMember> members = new List<WAGroupMember>();
            _whatsAppDb.GetGroup_Participants(chat.ChatAccount).ForEach(p =>
            {
                WAGroupMember member = new WAGroupMember()
                {
                    IsActive = chat.Archived,
                    IsAdmin = p.admin == 2 ? true : false,
                    MemberJID = p.jid,
                    AndroidData = p
                };
                members.Add(member);
            });
            return members;
        }

        /// <summary>
        /// Every participant with admin code 2 overwrites groupInfo, so the last such row wins. The
        /// result is null when no participant has that code.
        /// </summary>
        private WAGroupInfo GetGroupInfo(WAChat chat)
        {
            if (chat.ChatAccount.EndsWith("@s.whatsapp.net"))
            {
                return null;
            }
            WAGroupInfo groupInfo = null;
            _whatsAppDb.GetGroup_Participants(chat.ChatAccount).ForEach(p =>
            {
                if (p.admin != 2)
                {
                    return;
                }
                groupInfo = new WAGroupInfo()
                {
                    CreationDate = chat.CreateTime,
                    CreatorJID = p.jid,
                    SubjectOwnerJID = p.jid,
                    SubJectTimeStamp = chat.CreateTime
                };
            });

            return groupInfo;
        }

        /// <summary>
        /// totalprogress is the chat's percentage, and each message reports it scaled by its
        /// fraction of the chat. For example, with totalprogress 50 and 2 messages, the first
        /// reports 25.
        /// </summary>
        private List<WAMessage> GetWAMessage(WAChat chat, double totalprogress)
        {
            double currentprogress = 0;
            List<WAMessage> messages = new List<WAMessage>();
            List<messages> wamessages = _whatsAppDb.GetMessages(chat.ChatAccount);
            // Sorting happens before Sort is assigned, so Sort numbers the messages 1, 2, 3… in
            // timestamp order.
            wamessages = wamessages.OrderBy(j => j.timestamp).ToList();
            int sort = 1;
            wamessages.ForEach(ms =>
            {
                // This is a fraction from 0 to 1, not a percentage.
                double progress = (++currentprogress) / wamessages.Count;
                // SendTime uses the server receipt time unless it is -1, and Text uses data for
                // media type 0, otherwise the caption or, when that is empty, the media name.
                WAMessage message = new WAMessage()
                {
                    FromMe = ms.key_from_me,
                    StanzaID = ms.key_id,
                    Sort = sort++,
                    MessageDate = GetDateTime(ms.timestamp.Value),
                    RecipientCount = Convert.ToInt32(ms.recipient_count.GetValueOrDefault()),
                    SendTime = GetDateTime(ms.receipt_server_timestamp.Value != -1 ? ms.receipt_server_timestamp.Value : ms.received_timestamp.Value),
                    ReceivedTime = GetDateTime(ms.received_timestamp.Value),
                    Flags = Flags.FromMe | Flags.StanzaID,
                    MessageType = GetMessageType(ms),
                    Text = ms.media_wa_type == 0 ? ms.data : String.IsNullOrEmpty(ms.media_caption) ? ms.media_name : ms.media_caption,
                    AndroidData = ms,
                    Media = GetWAMedia(ms),
                    AndroidMessageMedia = _whatsAppDb.GetMessageMedia(ms._id)
                };
                // Only one of FromAccount and ToAccount is filled, depending on FromMe.
                // GetAccountForKeyId also stores the group receipt on the message.
                message.FromAccount = message.FromMe ? GetAccountForKeyId(ms, message) : null;
                message.ToAccount = message.FromMe ? null : GetAccountForKeyId(ms, message);
                // When the lookup returns null, the chat jid is used as the sender so that at
                // least one account is set.
                if (message.FromAccount == null && message.ToAccount == null)
                {
                    message.FromAccount = ms.key_remote_jid;
                }
                // Non-text messages are grouped by month: a document gets "doc-" followed by
                // yyyy-MM, and other media get just yyyy-MM.
                if (message.MessageType != MessageType.Text)
                {
                    message.MediaSectionID = ms.media_wa_type == 9 ? "doc-" : "";
                    message.MediaSectionID += message.MessageDate.ToString("yyyy-MM");
                }

                // These types replace the default FromMe | StanzaID flags: stickers get none,
                // vCard contacts only StanzaID and videos only FromMe.
                if (message.MessageType == MessageType.Sticker)
                {
                    message.Flags = 0;
                }
                else if (message.MessageType == MessageType.VCardContact)
                {
                    message.Flags = Flags.StanzaID;
                }
                else if (message.MessageType == MessageType.Video)
                {
                    message.Flags = Flags.FromMe;
                }
                messages.Add(message);
                ConvertUniversalProgress?.Invoke(totalprogress * progress, message.Media != null ? message.Media.MediaName : message.Text);
            });
            return messages;
        }
        /// <summary>
        /// In private chats, incoming messages return remote_resource and outgoing ones return the
        /// chat jid. In group chats, the receipt's remote_resource is tried first, and then the
        /// same fallback applies.
        /// </summary>
        private string GetAccountForKeyId(messages ms, WAMessage message)
        {
            //私聊
            if (ms.key_remote_jid.EndsWith("@s.whatsapp.net"))
            {
                if (!ms.key_from_me)
                {
                    return ms.remote_resource;
                }
                return ms.key_remote_jid;
            }
            else
            {
                /*-- 群聊 --*/
                receipts receipt = _whatsAppDb.GetReceipts(ms.key_id);
                // The receipt is stored even when null, so AndroidReceipts is set on every group
                // message that reaches this method.
                message.AndroidReceipts = receipt;
                string account = receipt?.remote_resource;
                if (!String.IsNullOrEmpty(account))
                {
                    return account;
                }
                if (!ms.key_from_me)
                {
                    return ms.remote_resource;
                }
                return ms.key_remote_jid;
            }
        }
        /// <summary>
        /// Returns null for media type 0, which GetWAMessage also treats as plain text. Every other
        /// type, including system type -1, gets a media object.
        /// </summary>
        private WAMedia GetWAMedia(messages ms)
        {
            if (ms.media_wa_type == 0)
            {
                return null;
            }
            WAMedia media = new WAMedia()
            {
                AuthorName = String.IsNullOrEmpty(ms.media_caption) ? ms.media_name : ms.media_caption,
                FileSize = Convert.ToInt64(ms.media_size.GetValueOrDefault()),
                Latitude = ms.latitude.HasValue ? ms.latitude.Value : 0,
                Longitude = ms.longitude.HasValue ? ms.longitude.Value : 0,
                MediaCaption = ms.media_caption,
                MediaDuration = Convert.ToInt32(ms.media_duration.GetValueOrDefault()),
                MediaHash = ms.media_hash
            };
            // Only media types 4 and 14 can yield a vCard pair; for other types the vCard fields
            // stay unset.
            string[] nameAndStringArray = GetVCardName(ms);
            if (nameAndStringArray != null)
            {
                media.VCardName = nameAndStringArray[0];
                media.VCardString = nameAndStringArray[1];
            }

            MediaData mediaData = GetMediaData(ms);
            media.MediaLocalPath = mediaData?.filePath;
            // Normalises the stored path by stripping one leading slash or backslash and turning
            // backslashes into forward slashes, so "\Media\a.jpg" becomes "Media/a.jpg".
            if (!String.IsNullOrEmpty(media.MediaLocalPath))
            {
                if (media.MediaLocalPath.StartsWith("\\") || media.MediaLocalPath.StartsWith("/"))
                {
                    media.MediaLocalPath = media.MediaLocalPath.Substring(1);
                }
                if (media.MediaLocalPath.Contains("\\"))
                {
                    media.MediaLocalPath = media.MediaLocalPath.Replace("\\", "/");
                }
            }
            media.AndroidToAndroidPath = mediaData?.androidToAndroidPath;

            media.MediaName = ms.media_name;
            media.MediaOrigin = ms.origin;
            media.MediaUrl = ms.media_url;
            // The media URL date is the message timestamp; there is no separate URL time.
            media.MediaUrlDate = GetDateTime(ms.timestamp.Value);
            media.MimeType = ms.media_mime_type;
            media.DirectPath = mediaData?.directPath;
            media.MediaKey = mediaData?.mediaKeyBase64;
            return media;
        }
        /// <summary>
        /// Performs a linear search by message _id over the whole media.json list for each message.
        /// </summary>
        private MediaData GetMediaData(messages ms)
        {
            if (whatsAppMediaDatas != null && whatsAppMediaDatas.Count > 0)
            {
                return whatsAppMediaDatas.FirstOrDefault(p => p._id == ms._id);
            }
            return null;
        }

        /// <summary>
        /// Inline data wins and returns the media name with the raw vCard. Otherwise the vCards for
        /// this _id are read from contact.json. When contact.json did not load, the method returns
        /// null.
        /// </summary>
        private string[] GetVCardName(messages ms)
        {
            if (ms.media_wa_type == 4 || ms.media_wa_type == 14)
            {
                if (!String.IsNullOrEmpty(ms.data))
                {
                    return new string[] { ms.media_name, ms.data };
                }
                else
                {
                    // With media name "A" and two cards named "B" and "C", the name becomes "A" +
                    // name separator + "B" + name separator + "C", and the string becomes card1 +
                    // vCard separator + card2.
                    string separatorChar = "_$!<VCard-Separator>!$_";
                    string separatorNameChar = "_$!<Name-Separator>!$_";
                    if (whatsAppContactDatas != null && whatsAppContactDatas.Count > 0)
                    {
                        var contactDataModel = whatsAppContactDatas.FirstOrDefault(t => t._id == ms._id);
                        List<string> contactList = contactDataModel?.contactList;
                        string contentName = ms.media_name;
                        string vcardString = null;
                        // An _id with no entry gives an empty loop, so the result is the media
                        // name with a null vCard string.
                        foreach (var item in contactList ?? new List<string>())
                        {
                            vCard vcard = new vCard(new StringReader(item));
                            if (!String.IsNullOrEmpty(vcard.FormattedName))
                            {
                                contentName += separatorNameChar + vcard.FormattedName;
                            }
                            if (!String.IsNullOrEmpty(vcardString))
                            {
                                vcardString += separatorChar + item;
                            }
                            else
                            {
                                vcardString = item;
                            }
                        }
                        return new string[] { contentName, vcardString };
                    }
                }
            }
            else
            {
                return null;
            }
            return null;
        }

        private MessageType GetMessageType(messages wamessage)
        {
            MessageType type = calriVio.DB.WhatsApp.Model.MessageType.Text;
            switch (wamessage.media_wa_type)
            {
                case -1:
                    type = calriVio.DB.WhatsApp.Model.MessageType.System;
                    break;
                case 1:
                    type = calriVio.DB.WhatsApp.Model.MessageType.Image;
                    break;
                case 2:
                    type = calriVio.DB.WhatsApp.Model.MessageType.Audio;
                    break;
                case 3:
                    type = calriVio.DB.WhatsApp.Model.MessageType.Video;
                    break;
                case 4:
                    type = calriVio.DB.WhatsApp.Model.MessageType.Contact;
                    break;
                case 5:
                    type = calriVio.DB.WhatsApp.Model.MessageType.Location;
                    break;
                case 9:
                    type = calriVio.DB.WhatsApp.Model.MessageType.Document;
                    break;
                case 13:
                    type = calriVio.DB.WhatsApp.Model.MessageType.Gif;
                    break;
                case 14:
                    type = calriVio.DB.WhatsApp.Model.MessageType.VCardContact;
                    break;
                case 16:
                    type = calriVio.DB.WhatsApp.Model.MessageType.LiveLocation;
                    break;
                case 20:
                    type = calriVio.DB.WhatsApp.Model.MessageType.Sticker;
                    break;
                default:
                    break;
            }
            if (!String.IsNullOrEmpty(wamessage.remote_resource) && wamessage.remote_resource == "0@s.whatsapp.net")
            {
                type = calriVio.DB.WhatsApp.Model.MessageType.System;
            }
            return type;
        }
        /// <summary>
        /// A zero time is replaced by the current UTC time in milliseconds. Negative values are
        /// made positive by Math.Abs before being added to the epoch.
        /// </summary>
        private DateTime GetDateTime(double androidTime)
        {
            if (androidTime == 0)
            {
                androidTime = GetAndroidTime(DateTime.UtcNow);
            }
            // The epoch is built in UTC and the result is passed through ToLocalTime, so it is
            // given in the machine's zone. Keep GetAndroidTime on the same base, or round trips
            // through both methods will drift.
            var time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            try
            {
                // When AddMilliseconds overflows, the exception is caught and the UTC epoch is
                // returned without local conversion.
                time = time.AddMilliseconds(Math.Abs(androidTime)).ToLocalTime();
            }
            catch (Exception ex)
            {
                //在WP8中androidTime会出现很大的负数的情况，导致time为最小时间，需增加容错
                System.Diagnostics.Trace.TraceWarning(string.Format("convert DateTime of <{0}> failed: {1}", androidTime, ex.Message));
            }
            return time;
        }
        /// <summary>
        /// Subtracts the epoch from createTime's ticks as they stand, so the result is a UTC
        /// millisecond count only when createTime is UTC, as DateTime.UtcNow is in GetDateTime.
        /// </summary>
        private long GetAndroidTime(DateTime createTime)
        {
            var time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var iosTime = createTime - time;
            return (long)iosTime.TotalMilliseconds;
        }
    }
}
