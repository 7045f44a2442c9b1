using calriVio.DB.WhatsApp;
using calriVio.DB.WhatsApp.Entity;
using calriVio.DB.WhatsApp.Model;
using calriVio.Service.iTunesBackup.DataExtract;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace calriVio.Service.WhatsApp.Merge
{
    /// <summary>
    /// Reads the chats of an iTunes backup's ChatStorage.sqlite (file key 7c7fba66...) into WAChats.
    /// Each chat, member, group, message and media keeps the row it was read from in iOSData, so ToiOS
    /// writes it back as it was; the other fields are the inverse of what ToiOS writes, for ToAndroid.
    /// </summary>
    public class FromiOS
    {
        private const string WhatsAppDomain = "AppDomainGroup-group.net.whatsapp.WhatsApp.shared";

        private iOSWhatsAppDb _whatsAppDb;

        public event Action<double, string> ConvertUniversalProgress;

        public FromiOS(string backupPath)
        {
            _whatsAppDb = new iOSWhatsAppDb(Path.Combine(backupPath, "7c", "7c7fba66680ef796b916b067077cc246adacf01d"));
        }

        public List<WAChat> GetWAChats()
        {
            List<WAChat> chats = new List<WAChat>();
            List<ZWACHATSESSION> sessions = _whatsAppDb.GetZWACHATSESSIONs();
            double currentprogress = 0;
            sessions.ForEach(session =>
            {
                // Per chat from 0 to 100, as FromAndroid reports.
                double progress = (++currentprogress) / sessions.Count * 100d;
                WAChat chat = new WAChat()
                {
                    ChatAccount = session.ZCONTACTJID,
                    ChatName = string.IsNullOrEmpty(session.ZPARTNERNAME) ? session.ZCONTACTJID.Split('@')[0] : session.ZPARTNERNAME,
                    Archived = session.ZARCHIVED == 1,
                    CreateTime = GetDateTime(session.ZLASTMESSAGEDATE),
                    iOSData = session
                };
                ZWAGROUPINFO groupInfo = _whatsAppDb.GetZWAGROUPINFO(session.Z_PK);
                if (groupInfo != null)
                {
                    chat.IsGroup = true;
                    chat.GroupInfo = new WAGroupInfo()
                    {
                        CreationDate = GetDateTime(groupInfo.ZCREATIONDATE),
                        CreatorJID = groupInfo.ZCREATORJID,
                        SubjectOwnerJID = groupInfo.ZSUBJECTOWNERJID,
                        SubJectTimeStamp = GetDateTime(groupInfo.ZSUBJECTTIMESTAMP),
                        PictureID = groupInfo.ZPICTUREID,
                        iOSData = groupInfo
                    };
                    chat.GroupMembers = _whatsAppDb.GetZWAGROUPMEMBERs(session.Z_PK).Select(member => new WAGroupMember()
                    {
                        MemberJID = member.ZMEMBERJID,
                        IsAdmin = member.ZISADMIN == 1,
                        IsActive = member.ZISACTIVE == 1,
                        iOSData = member
                    }).ToList();
                    ZWAGROUPMEMBERSCHANGE change = _whatsAppDb.GetZWAGROUPMEMBERSCHANGEs(session.ZCONTACTJID).FirstOrDefault();
                    if (change != null)
                    {
                        chat.GroupMembersChange = new WAGroupMembersChange()
                        {
                            GroupJID = change.ZGROUPJID,
                            ChangeType = change.ZCHANGETYPE ?? 0,
                            ChangeDate = GetDateTime(change.ZCHANGEDATE),
                            MemberJIDs = string.IsNullOrEmpty(change.ZMEMBERJIDS) ? null : change.ZMEMBERJIDS.Split(','),
                            HashBeforeChange = change.ZPHASHBEFORECHANGE,
                            iOSData = change
                        };
                    }
                }
                chat.Messages = GetWAMessages(session, progress);
                chats.Add(chat);
                ConvertUniversalProgress?.Invoke(progress, chat.ChatAccount);
            });
            return chats;
        }

        private List<WAMessage> GetWAMessages(ZWACHATSESSION session, double totalprogress)
        {
            List<ZWAMESSAGE> rows = _whatsAppDb.GetZWAMESSAGEs(session.Z_PK).OrderBy(p => p.ZMESSAGEDATE ?? 0).ToList();
            List<WAMessage> messages = new List<WAMessage>();
            double currentprogress = 0;
            rows.ForEach(row =>
            {
                ZWAMEDIAITEM mediaItem = (row.ZMEDIAITEM ?? 0) == 0 ? null : _whatsAppDb.GetZWAMEDIAITEM(row.ZMEDIAITEM.Value);
                WAMessage message = new WAMessage()
                {
                    FromMe = row.ZISFROMME == 1,
                    StanzaID = row.ZSTANZAID,
                    Sort = row.ZSORT ?? 0,
                    MessageDate = GetDateTime(row.ZMESSAGEDATE),
                    MessageTimeStamp = row.ZMESSAGEDATE ?? 0,
                    SendTime = GetDateTime(row.ZSENTDATE ?? row.ZMESSAGEDATE),
                    ReceivedTime = GetDateTime(row.ZMESSAGEDATE),
                    RecipientCount = row.ZFILTEREDRECIPIENTCOUNT ?? 0,
                    MessageType = GetMessageType(row.ZMESSAGETYPE ?? 0),
                    Text = row.ZTEXT,
                    FromAccount = row.ZFROMJID,
                    ToAccount = row.ZTOJID,
                    MediaSectionID = row.ZMEDIASECTIONID,
                    iOSData = row
                };
                message.Media = GetWAMedia(mediaItem, message.MessageType);
                messages.Add(message);
                ConvertUniversalProgress?.Invoke(totalprogress * (++currentprogress) / rows.Count, message.Media != null ? message.Media.MediaName : message.Text);
            });
            return messages;
        }

        private WAMedia GetWAMedia(ZWAMEDIAITEM item, MessageType type)
        {
            if (item == null)
            {
                return null;
            }
            WAMedia media = new WAMedia()
            {
                MediaName = Path.GetFileName(item.ZMEDIALOCALPATH),
                MediaCaption = item.ZTITLE,
                AuthorName = item.ZAUTHORNAME,
                FileSize = item.ZFILESIZE ?? 0,
                MediaDuration = item.ZMOVIEDURATION ?? 0,
                MediaOrigin = item.ZMEDIAORIGIN ?? 0,
                Latitude = item.ZLATITUDE ?? 0,
                Longitude = item.ZLONGITUDE ?? 0,
                MediaKey = item.ZMEDIAKEY,
                MediaUrl = item.ZMEDIAURL,
                MediaUrlDate = GetDateTime(item.ZMEDIAURLDATE),
                MediaLocalPath = item.ZMEDIALOCALPATH,
                iOSData = item
            };
            // ToiOS keeps a card's name and text in ZVCARDNAME / ZVCARDSTRING, and a file's hash and
            // mime type in the same two columns.
            if (type == MessageType.Contact)
            {
                media.VCardName = item.ZVCARDNAME;
                media.VCardString = item.ZVCARDSTRING;
            }
            else
            {
                media.MediaHash = item.ZVCARDNAME;
                media.MimeType = item.ZVCARDSTRING;
            }
            if (!string.IsNullOrEmpty(item.ZMEDIALOCALPATH))
            {
                // The file lies in the backup under the key of "domain-Message/<local path>".
                string key = ManifestManage.Instence.CreateManifestFileKey(string.Format("{0}-Message/{1}", WhatsAppDomain, item.ZMEDIALOCALPATH.TrimStart('/'))).ToLower();
                media.iOSManifestPath = Path.Combine(key.Substring(0, 2), key);
            }
            return media;
        }

        /// <summary>
        /// The inverse of ToiOS.GetMessageType: 0 text, 1 image, 2 video, 3 audio, 4 contact,
        /// 5 location, 8 document, 10 system, 11 gif, 15 sticker.
        /// </summary>
        private MessageType GetMessageType(int iOSType)
        {
            switch (iOSType)
            {
                case 1:
                    return MessageType.Image;
                case 2:
                    return MessageType.Video;
                case 3:
                    return MessageType.Audio;
                case 4:
                    return MessageType.Contact;
                case 5:
                    return MessageType.Location;
                case 8:
                    return MessageType.Document;
                case 10:
                    return MessageType.System;
                case 11:
                    return MessageType.Gif;
                case 15:
                    return MessageType.Sticker;
                default:
                    return MessageType.Text;
            }
        }

        /// <summary>
        /// Seconds since 2001 on the same base as ToiOS.GetiOSTime (the local offset's whole hours).
        /// </summary>
        private DateTime GetDateTime(double? iOSTime)
        {
            return new DateTime(2001, 1, 1).AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours).AddSeconds(iOSTime ?? 0);
        }
    }
}
