/*
 * Turns one chat from one of four messaging-app models into a selectable list item with title,
 * last date, snippet and a flat list of SocialMsgModel entries. Each constructor copies header
 * fields, then calls CreateMsgList with a source code (1 ChatSessionModel, 2 LineChatModel, 3
 * WAChat, 4 ViberChatModel). CreateMsgList walks that source's messages in order, maps each to a
 * MsgTypeEnum, drops some kinds, resolves sender icons and subscribes to each message. Selection
 * runs both ways: checking the chat pushes the state down to its messages, and a message change
 * recomputes the chat's tri-state IsChecked, with IsStop keeping the two directions from feeding
 * each other.
 */
using AppTrans.Interactive.Enums.SocialApp;
using calriVio.Core.Backup.Model.AppDataModel;
using calriVio.DB.Viber.Model;
using calriVio.DB.WhatsApp.Model;
using calriVio.Utilities;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TimeStamp;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.Photo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace calriVio.Interactive.Models.SocialModel
{
    /// <summary>
    /// Social聊天列表数据模型
    /// </summary>
    public class SocialChatModel : SelectableBase
    {
        /// <summary>
        /// Exactly one of these four source models is set, by whichever constructor ran, and
        /// CreateMsgList reads only the one that matches its type code.
        /// </summary>
        private LineChatModel _lineModel;
        private ChatSessionModel _whatsAppChat;
        private ViberChatModel _viberModel;
        private WAChat _googleWhatsAppChat;
        private string chatTitle;
        private DateTime lastDateTime;
        private string dateTimeStr;
        private string msgCount;
        private readonly int MAXCOUNT = 999;
        private bool isGroup;
        private byte[] iconBytes;
        private System.Windows.Media.ImageSource _iconImage;
        private string snippet;
        /// <summary>
        /// Built once by CreateMsgList during construction; MissedCalls, SelectChanged and
        /// MsgSelectChanged all work on this same list.
        /// </summary>
        private List<SocialMsgModel> msgList;
        private List<SocialAttachModel> attachList;
        private SocialAppEnum appType;

        /// <summary>
        /// Viber 构造函数
        /// </summary>
        /// <param name="viberChat">Viber数据对象</param>
        public SocialChatModel(ViberChatModel viberChat)
        {
            _viberModel = viberChat;
            ChatTitle = _viberModel.ContactName;
            // Viber and ChatSessionModel dates are converted as 2001-based timestamps. Line
            // messages later use a 1970-based conversion, and WAChat already supplies DateTime
            // values.
            LastDateTime = TimeStampConverter.GetDateTimeFromTimeStamp2001(_viberModel.LastMsgDate);
            // isGroup must be set before CreateMsgList, because its icon step reads IsGroup to
            // choose between per-member avatars and one-to-one avatars.
            isGroup = _viberModel.IsGroupChat;
            snippet = _viberModel.LastMessageText;
            CreateMsgList(4);
        }
        /// <summary>
        /// Line 构造函数
        /// </summary>
        /// <param name="lineChat">Line数据对象</param>
        public SocialChatModel(LineChatModel lineChat)
        {
            _lineModel = lineChat;
            ChatTitle = _lineModel.ZNAME;
            LastDateTime = TimeStampConverter.GetDateTimeFromTimeStamp2001((double)_lineModel.ZLastUpdated);
            isGroup = _lineModel.IsGroupMember;
            snippet = _lineModel.ZLastMessage;
            CreateMsgList(2);
        }
        /// <summary>
        /// WhatsApp 构造函数
        /// </summary>
        /// <param name="whatsAppChat">WhatsApp数据对象</param>
        public SocialChatModel(ChatSessionModel whatsAppChat)
        {
            _whatsAppChat = whatsAppChat;
            ChatTitle = _whatsAppChat.ChatName;
            LastDateTime = TimeStampConverter.GetDateTimeFromTimeStamp2001((double)_whatsAppChat.LastMessageDate);
            // A SessionType of 1 makes the chat a group. It is set before CreateMsgList for the
            // same icon logic as in the Viber constructor.
            isGroup = _whatsAppChat.SessionType == 1;
            snippet = _whatsAppChat.LastMsgText;
            // Only this constructor fills iconBytes. For the other sources IconImage falls back to
            // the default group or single head unless IconBytes is set later.
            iconBytes = ImageHelper.GetBitmapSourceBytes(_whatsAppChat.ChatImage);
            CreateMsgList(1);
        }
        /// <summary>
        /// WhatsApp 构造函数
        /// </summary>
        /// <param name="whatsAppChat">WhatsApp数据对象</param>
        public SocialChatModel(WAChat whatsAppChat)
        {
            _googleWhatsAppChat = whatsAppChat;
            ChatTitle = _googleWhatsAppChat.ChatName;
            LastDateTime = _googleWhatsAppChat.LastMsgDate;
            isGroup = _googleWhatsAppChat.IsGroup;
            snippet = _googleWhatsAppChat.LastMsgText;
            CreateMsgList(3);
            // Account is assigned after the message list is built, and CreateMsgList does not read
            // it.
            Account = _googleWhatsAppChat.ChatAccount;
        }

        /// <summary>
        /// Rebuilds msgList from scratch for the given type code; a code outside 1 to 4 leaves it
        /// empty. Inside each ForEach lambda a bare return works like continue: the current message
        /// is dropped before it is subscribed or added, so skipped kinds never appear in MsgList or
        /// in the count.
        /// </summary>
        private void CreateMsgList(int type)
        {
            // Starting at DateTime.MinValue makes the first message always show its date, because
            // the gap to it is far above 60 seconds.
            DateTime lastTime = DateTime.MinValue;
            msgList = new List<SocialMsgModel>();
            if (type == 1)
            {//===WhatsApp数据封装===

                _whatsAppChat.MsgModelList.ForEach(p =>
                {
                    bool isSend = Convert.ToBoolean(p.IsFromMe);
                    var msgModel = new SocialMsgModel() { IsSend = isSend, MsgSendDate = p.MsgDate, MsgDatetime = TimeStampConverter.GetDateTimeFromTimeStamp2001(p.MsgDate), MsgDateStr = TimeStampConverter.GetDateTimeFromTimeStamp2001(p.MsgDate).ToString(), MsgText = p.MsgText };
                    // The date shows only when the gap to the previous message exceeds 60 seconds.
                    // Messages at 10:00:00 and 10:00:45 are 45 seconds apart, so the second hides
                    // its date, and a gap of exactly 60 seconds also hides it.
                    msgModel.IsShowDate = (msgModel.MsgDatetime - lastTime).TotalSeconds > 60 ? true : false;
                    // lastTime is updated before the type switch, so a message that is dropped
                    // later still counts as the previous one for the next gap.
                    lastTime = msgModel.MsgDatetime;
                    // AttachmentItem 0 sets Text here, but the switch below overrides it for every
                    // listed MsgType. An unlisted type keeps this Text, or keeps no assigned type
                    // when there is an attachment.
                    if (p.AttachmentItem == 0)
                    {//0无媒体附件
                        msgModel.MsgType = MsgTypeEnum.Text;
                    }
                    else
                    {//有媒体附件
                        if (p.MsgAttachMedia != null)
                        {
                            // A non-empty caption replaces the message text, so the empty-text
                            // checks in the switch then pick the Remark variants. For example, an
                            // image with a caption becomes ImageRemark.
                            if (!string.IsNullOrEmpty(p.MsgAttachMedia.AttachRemark))
                            {
                                msgModel.MsgText = p.MsgAttachMedia.AttachRemark;
                            }
                            msgModel.Duration = p.MsgAttachMedia.Duration;
                            msgModel.AttachUri = p.MsgAttachMedia.AttachLocalPath;
                            msgModel.AttachFileName = CorrectStringTool.TryGetFileName(p.MsgAttachMedia.AttachDevicePath);
                            msgModel.AttachThumbUri = p.MsgAttachMedia.AttachLocalThumbPath;
                        }
                    }
                    switch (p.MsgType)
                    {
                        case 0:
                            msgModel.MsgType = MsgTypeEnum.Text;
                            break;
                        case 10:
                            msgModel.MsgType = MsgTypeEnum.System;
                            // Group events of type 2 are dropped entirely; every other type 10 row
                            // stays as a System message.
                            if (p.GroupEventType == 2) return;
                            break;
                        case 11:
                            if (string.IsNullOrEmpty(msgModel.MsgText))
                            {
                                msgModel.MsgType = MsgTypeEnum.Gif;
                            }
                            else
                            {
                                msgModel.MsgType = MsgTypeEnum.GifRemark;
                            }
                            break;
                        case 1:
                            if (string.IsNullOrEmpty(msgModel.MsgText))
                            {
                                msgModel.MsgType = MsgTypeEnum.Image;
                            }
                            else
                            {
                                msgModel.MsgType = MsgTypeEnum.ImageRemark;
                            }
                            // Clearing the thumbnail makes SocialMsgModel.MsgImage skip straight
                            // to the attachment at AttachUri.
                            msgModel.AttachThumbUri = "";//详情中的Image类型图片不用显示缩略图
                            break;
                        case 2:
                            if (string.IsNullOrEmpty(msgModel.MsgText))
                            {
                                msgModel.MsgType = MsgTypeEnum.Video;
                            }
                            else
                            {
                                msgModel.MsgType = MsgTypeEnum.VideoRemark;
                            }
                            break;
                        case 3:
                            msgModel.MsgType = MsgTypeEnum.Audio;
                            // Duration in seconds is shown as minutes:seconds, so 75 gives 01:15.
                            // The format has no hours field, so 3700 gives 01:40.
                            msgModel.MsgText = TimeSpan.FromSeconds(msgModel.Duration).ToString(@"mm\:ss");
                            break;
                        case 4:
                            // The contact card is built only when MsgAttachMedia is present.
                            if (p.MsgAttachMedia != null)
                            {
                                // Contact cards use the Vcard name text; without MsgAttachMedia
                                // the message keeps its original text but is still typed Contact.
                                msgModel.CreateWhatsAppVcard(p.MsgAttachMedia.AttachVcardName);
                            }
                            msgModel.MsgType = MsgTypeEnum.Contact;
                            break;
                        case 5:
                            msgModel.MsgType = MsgTypeEnum.Location;
                            break;
                        case 6:
                            // Type 6 messages are dropped from the list.
                            return;
                        case 7:
                            msgModel.MsgType = MsgTypeEnum.File;
                            // File kinds 7, 8 and 9 share one mapping. The text gets the local
                            // file's extension appended, so text report with a .pdf path gives
                            // report.pdf, and the placeholder icon is chosen from that same
                            // extension.
                            msgModel.MsgText = p.MsgText + CorrectStringTool.TryGetExtension(msgModel.AttachUri);
                            msgModel.MsgImage = CreatAttachDefaultImg(msgModel.AttachUri);
                            break;
                        case 8:
                            msgModel.MsgType = MsgTypeEnum.File;
                            msgModel.MsgText = p.MsgText + CorrectStringTool.TryGetExtension(msgModel.AttachUri);
                            msgModel.MsgImage = CreatAttachDefaultImg(msgModel.AttachUri);
                            break;
                        case 9:
                            msgModel.MsgType = MsgTypeEnum.File;
                            msgModel.MsgText = p.MsgText + CorrectStringTool.TryGetExtension(msgModel.AttachUri);
                            msgModel.MsgImage = CreatAttachDefaultImg(msgModel.AttachUri);
                            break;
                        case 15:
                            msgModel.MsgType = MsgTypeEnum.Image;
                            break;
                        default:
                            Console.WriteLine($"!!!Not Includ Type:{msgModel.MsgType}");
                            break;
                    }
                    //===IconPath===
                    if (this.IsGroup)
                    {
                        // In groups any positive IsFromMe counts as sent. Other senders are
                        // matched by ZPK against GroupMemberID, and an unmatched sender keeps a
                        // null IconPath, so SocialMsgModel falls back to its default head.
                        if (p.IsFromMe > 0)
                        {
                            msgModel.IconPath = _whatsAppChat.MyImage;
                        }
                        else
                        {
                            GroupMemberModel groupItem = _whatsAppChat.GroupmemberlList.Find(q => q.ZPK.Equals(p.GroupMemberID));
                            if (groupItem != null)
                            {
                                msgModel.IconPath = groupItem.HeadImage;
                            }
                        }
                    }
                    else
                    {
                        // One-to-one chats test IsFromMe == 1 exactly, choosing the owner's image
                        // for sent messages and the chat image for all others.
                        msgModel.IconPath = p.IsFromMe == 1 ? _whatsAppChat.MyImage : _whatsAppChat.ChatImage;
                    }
                    // This subscription makes each message's selection change recompute the chat's
                    // checked state through MsgSelectChanged.
                    msgModel.SelectedEvent += MsgSelectChanged;
                    msgList.Add(msgModel);
                });
            }
            else if (type == 2)
            {//===Line数据封装===
                _lineModel.MsgModelList.ForEach(p =>
                {
                    // Line marks the owner's messages with a ZSender of zero or less; any positive
                    // ZSender counts as received.
                    bool isSend = p.ZSender > 0 ? false : true;
                    var msgModel = new SocialMsgModel() { IsSend = isSend, MsgSendDate = p.ZTimeStamp, MsgDatetime = TimeStampConverter.GetDateTimeFromTimeStamp1970((long)p.ZTimeStamp), MsgText = p.MsgText };
                    msgModel.IsShowDate = (msgModel.MsgDatetime - lastTime).TotalSeconds > 60 ? true : false;
                    lastTime = msgModel.MsgDatetime;
                    // With no attachment the message is Text unless ZContentType below overrides
                    // it. With an attachment and an unlisted content type, MsgType is left
                    // unassigned.
                    if (p.MsgAttachment == null)
                    {
                        msgModel.MsgType = MsgTypeEnum.Text;
                    }
                    else
                    {
                        msgModel.AttachFileName = CorrectStringTool.TryGetFileName(p.MsgAttachment.AttachPath);
                        msgModel.AttachUri = p.MsgAttachment.AttachLocalPath;
                    }
                    switch (p.ZContentType)
                    {
                        case 1:
                            msgModel.MsgType = MsgTypeEnum.Image;
                            break;
                        case 2:
                            msgModel.MsgType = MsgTypeEnum.Video;
                            break;
                        case 3:
                            msgModel.MsgType = MsgTypeEnum.Audio;
                            // ZLatitude is treated as milliseconds here: 65000 gives 65 seconds,
                            // shown as 01:05.
                            msgModel.Duration = Convert.ToInt32(p.ZLatitude / 1000);
                            msgModel.MsgText = TimeSpan.FromSeconds(msgModel.Duration).ToString(@"mm\:ss");
                            break;
                        case 4:
                            // Content types 4, 6, 7, 12 and 17 are dropped from the list.
                            return;
                        case 6:
                            return;
                        case 7:
                            return;
                        case 12:
                            return;
                        case 13:
                            msgModel.MsgType = MsgTypeEnum.Contact;
                            break;
                        case 14:
                            msgModel.MsgType = MsgTypeEnum.File;
                            break;
                        case 17:
                            return;
                        case 100:
                            msgModel.MsgType = MsgTypeEnum.Location;
                            break;
                        default:
                            break;
                    }
                    msgModel.SelectedEvent += MsgSelectChanged;
                    msgList.Add(msgModel);
                });
            }
            else if (type == 3)
            {
                //WhatsApp 1.15.1993版本
                _googleWhatsAppChat.Messages.ForEach(p =>
                {
                    // WAChat messages already carry FromMe as a bool and a ready DateTime, so no
                    // timestamp conversion is needed.
                    var msgModel = new SocialMsgModel() { IsSend = p.FromMe, MsgSendDate = p.MessageTimeStamp, MsgDatetime = p.MessageDate, MsgText = p.Text };
                    msgModel.IsShowDate = (msgModel.MsgDatetime - lastTime).TotalSeconds > 60 ? true : false;
                    lastTime = msgModel.MsgDatetime;
                    if (p.Media == null)
                    {
                        msgModel.MsgType = MsgTypeEnum.Text;
                    }
                    else
                    {
                        msgModel.Duration = p.Media.MediaDuration;
                        msgModel.AttachFileName = CorrectStringTool.TryGetFileName(p.Media.MediaLocalPath);
                        msgModel.AttachUri = p.Media.MediaReallyLocalPath;
                    }
                    // There is no default branch, so an unlisted kind keeps Text, or no assigned
                    // type when it has media.
                    switch (p.MessageType)
                    {
                        case MessageType.Image:
                            if (string.IsNullOrEmpty(msgModel.MsgText))
                            {
                                msgModel.MsgType = MsgTypeEnum.Image;
                            }
                            else
                            {
                                msgModel.MsgType = MsgTypeEnum.ImageRemark;
                            }
                            break;
                        case MessageType.Produc:
                            msgModel.MsgType = MsgTypeEnum.Image;
                            break;
                        case MessageType.Video:
                            if (string.IsNullOrEmpty(msgModel.MsgText))
                            {
                                msgModel.MsgType = MsgTypeEnum.Video;
                            }
                            else
                            {
                                msgModel.MsgType = MsgTypeEnum.VideoRemark;
                            }
                            // Videos get a placeholder chosen by extension, and MsgImage returns
                            // it before it tries any thumbnail file.
                            msgModel.MsgImage = CreatAttachDefaultImg(msgModel.AttachUri);
                            break;
                        case MessageType.Image2:
                            msgModel.MsgType = MsgTypeEnum.Image;
                            break;
                        case MessageType.Contact:
                            msgModel.MsgType = MsgTypeEnum.Contact;
                            break;
                        case MessageType.Contacts:
                            msgModel.MsgType = MsgTypeEnum.Contact;
                            break;
                        case MessageType.Gif:
                            if (string.IsNullOrEmpty(msgModel.MsgText))
                            {
                                msgModel.MsgType = MsgTypeEnum.Gif;
                            }
                            else
                            {
                                msgModel.MsgType = MsgTypeEnum.GifRemark;
                            }
                            break;
                        case MessageType.Audio:
                            msgModel.MsgType = MsgTypeEnum.Audio;
                            msgModel.MsgText = TimeSpan.FromSeconds(msgModel.Duration).ToString(@"mm\:ss");
                            break;
                        case MessageType.Location:
                            msgModel.MsgType = MsgTypeEnum.Location;
                            break;
                        case MessageType.System:
                            msgModel.MsgType = MsgTypeEnum.Text;
                            break;
                        case MessageType.Transition:
                            // Transition messages are dropped from the list.
                            msgModel.MsgType = MsgTypeEnum.System;
                            return;
                        case MessageType.File:
                            msgModel.MsgType = MsgTypeEnum.File;
                            msgModel.MsgText = p.Text + CorrectStringTool.TryGetExtension(msgModel.AttachUri);
                            msgModel.MsgImage = CreatAttachDefaultImg(msgModel.AttachUri);
                            break;

                    }
                    msgModel.SelectedEvent += MsgSelectChanged;
                    msgList.Add(msgModel);
                });
            }
            else if (type == 4)
            {
                _viberModel.MsgModelList.ForEach(p =>
                {
                    bool isSend = p.IsSend;
                    var msgModel = new SocialMsgModel() { IsSend = isSend, MsgSendDate = p.MsgDate, MsgDatetime = TimeStampConverter.GetDateTimeFromTimeStamp2001(p.MsgDate), MsgDateStr = TimeStampConverter.GetDateTimeFromTimeStamp2001(p.MsgDate).ToString(), MsgText = p.MsgText };
                    msgModel.IsShowDate = (msgModel.MsgDatetime - lastTime).TotalSeconds > 60 ? true : false;
                    lastTime = msgModel.MsgDatetime;
                    // A message is plain text only when it has neither a system type nor an
                    // attachment. Otherwise both blocks below run in turn, so an attachment's MIME
                    // type overrides any type chosen from the system type.
                    if (string.IsNullOrEmpty(p.MesageSystemType) && p.AttachmentModel == null)
                    {
                        //纯文本消息
                        msgModel.MsgType = MsgTypeEnum.Text;
                    }
                    else
                    {
                        //附件消息
                        if (!string.IsNullOrEmpty(p.MesageSystemType))
                        {
                            switch (p.MesageSystemType)
                            {
                                case "formatted":
                                    msgModel.MsgType = MsgTypeEnum.Contact;
                                    // Formatted messages become a contact card built from the
                                    // message text.
                                    msgModel.CreateViberVcard(p.MsgText);
                                    break;
                                case "Location":
                                    msgModel.MsgType = MsgTypeEnum.Location;
                                    break;
                                case "systemCallLog":
                                    msgModel.MsgType = MsgTypeEnum.Call;
                                    break;
                                case "systemTimebombTimerChanged":
                                    // Timer-change notices are dropped from the list.
                                    return;
                            }
                        }
                        if (p.AttachmentModel != null)
                        {
                            msgModel.Duration = Convert.ToInt32(p.AttachmentModel.AttaVideoDuration);
                            msgModel.AttachUri = p.AttachmentModel.AttCachePath;
                            msgModel.AttachFileName = p.AttachmentModel.AttFileName;
                            msgModel.AttachThumbUri = p.AttachmentModel.AttaThumbPath;
                            switch (p.AttachmentModel.MimeType)
                            {
                                case "picture":
                                case "sticker":
                                    msgModel.MsgType = MsgTypeEnum.Image;
                                    break;
                                case "video":
                                case "instantVideo":
                                    msgModel.MsgType = MsgTypeEnum.Video;
                                    break;
                                case "audio":
                                    msgModel.MsgType = MsgTypeEnum.Audio;
                                    msgModel.MsgText = TimeSpan.FromSeconds(msgModel.Duration).ToString(@"mm\:ss");
                                    break;
                                case "gif":
                                    msgModel.MsgType = MsgTypeEnum.Gif;
                                    break;
                                case "file":
                                    string fileName = msgModel.AttachFileName;
                                    msgModel.MsgType = MsgTypeEnum.File;
                                    //详情框, 不用加后缀, 列表框需要显示后缀 MessageList-Viber-cell
                                    msgModel.MsgText = string.IsNullOrEmpty(fileName) ? p.MsgText + CorrectStringTool.TryGetExtension(msgModel.AttachUri) : fileName;
                                    msgModel.MsgImage = CreatAttachDefaultImg(string.IsNullOrEmpty(fileName) ? msgModel.AttachUri : fileName);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    //===IconPath===
                    if (this.IsGroup)
                    {
                        // In groups, sent messages use the owner's image and others are matched on
                        // PhoneNumberIndex in ContactList. A message with no matching contact
                        // keeps a null IconPath and shows the default head.
                        if (p.IsSend)
                        {
                            msgModel.IconPath = _viberModel.MyImage;
                        }
                        else
                        {
                            InterlocutorModel person = _viberModel.ContactList.Find(q => q.PhoneNumberIndex.Equals(p.PhoneNumberIndex));
                            if (person != null)
                            {
                                msgModel.IconPath = person.IconPath;
                            }
                        }
                    }
                    else
                    {
                        msgModel.IconPath = p.IsSend ? _viberModel.MyImage : _viberModel.IconPath;
                    }
                    msgModel.SelectedEvent += MsgSelectChanged;
                    msgList.Add(msgModel);
                });
            }
        }

        /// <summary>
        /// Picks a placeholder image by the extension TryGetExtension returns, matched against the
        /// exact strings listed. For example, .m4a gives the music image, .rar the package image,
        /// and an unlisted or missing extension the generic file image.
        /// </summary>
        private ImageSource CreatAttachDefaultImg(string attachUri)
        {
            switch (CorrectStringTool.TryGetExtension(attachUri))
            {
                case ".mp3":
                case ".m4a":
                case ".ogg":
                case ".aac":
                    return DefultMusic;
                case ".jpg":
                case ".jpeg":
                case ".jiff":
                case ".png":
                case ".webp":
                case ".gif":
                case ".bmp":
                    return DefultImage;
                case ".mp4":
                case ".mov":
                case ".mpeg":
                case ".avi":
                case ".m4v":
                    return DefultVideo;
                case ".zip":
                case ".7z":
                case ".rar":
                    return DefultPackage;
                default:
                    return DefultFile;
            }
        }

        /// <summary>
        /// 消息数量字符串
        /// </summary>
        /// <param name="messageCount"></param>
        /// <returns></returns>
        private string GetCountStr(int messageCount)
        {
            // Counts of MAXCOUNT and above display as 999+, so 998 shows 998 and 1200 shows 999+.
            if (messageCount >= MAXCOUNT)
            {
                return "999+";
            }
            else
            {

                return messageCount.ToString();
            }
        }

        /// <summary>
        /// 聊天账户昵称
        /// </summary>
        public string ChatTitle
        {
            get { return chatTitle; }
            set
            {
                // Also copies the value into Title, so the two stay equal whenever ChatTitle
                // changes.
                SetProperty(ref chatTitle, value); Title = chatTitle;
            }
        }

        /// <summary>
        ///最后消息日期
        /// </summary>
        public DateTime LastDateTime
        {
            get { return lastDateTime; }
            set { SetProperty(ref lastDateTime, value); }
        }

        /// <summary>
        ///最后消息日期
        /// </summary>
        public string DateTimeStr
        {
            get
            {
                // Computed once while the cache is empty. A time on today's date, judged by
                // DateTime.Now at that first read, formats in 12-hour form such as 02:30 PM, and
                // any other day as dd/MM/yyyy. Changing LastDateTime afterwards does not refresh
                // it unless DateTimeStr is reset to empty.
                if (string.IsNullOrEmpty(dateTimeStr))
                {
                    if (LastDateTime.Date.Equals(DateTime.Now.Date))
                    {
                        dateTimeStr = LastDateTime.ToString("hh:mm tt");
                    }
                    else
                    {
                        dateTimeStr = LastDateTime.ToString("dd/MM/yyyy");
                    }
                }
                return dateTimeStr;
            }
            set { SetProperty(ref dateTimeStr, value); }
        }

        /// <summary>
        /// 消息数量
        /// </summary>
        public string MsgCount
        {
            get
            {
                // Derived from MsgList on each read, so it counts only the messages CreateMsgList
                // kept, not the dropped ones.
                return GetCountStr(MsgList.Count);
            }
            set { SetProperty(ref msgCount, value); }
        }

        /// <summary>
        /// 是否是群
        /// </summary>
        public bool IsGroup
        {
            get { return isGroup; }
            set { SetProperty(ref isGroup, value); }
        }

        /// <summary>
        /// 聊天账户头像
        /// </summary>
        public byte[] IconBytes
        {
            get { return iconBytes; }
            set { SetProperty(ref iconBytes, value); }
        }

        /// <summary>
        /// 聊天账户头像
        /// </summary>
        public System.Windows.Media.ImageSource IconImage
        {
            get
            {
                // The first read with IconBytes set builds the image through
                // FunctionInvoke.InvokeByMainThread and caches it in _iconImage. Without bytes it
                // returns the default group or single head and caches nothing, so IconBytes set
                // later still take effect.
                if (_iconImage != null)
                {
                    return _iconImage;
                }
                else if (IconBytes != null)
                {
                    FunctionInvoke.InvokeByMainThread(() => { _iconImage = ImageHelper.GetBitMapSource(IconBytes); });
                    return _iconImage;
                }
                else
                {
                    if (IsGroup)
                    {
                        return DefultGroupHead;
                    }
                    return DefultHead;
                }
            }
            set { SetProperty(ref _iconImage, value); }
        }
        /// <summary>
        /// 聊天账户最后发送的消息内容
        /// </summary>
        public string Snippet
        {
            get { return snippet; }
            set { SetProperty(ref snippet, value); }
        }

        /// <summary>
        /// 聊天账户
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 聊天对话消息
        /// </summary>
        public List<SocialMsgModel> MsgList
        {
            get { return msgList; }
            set { SetProperty(ref msgList, value); }
        }

        /// <summary>
        /// 聊天附件
        /// </summary>
        public List<SocialAttachModel> AttachList
        {
            get { return attachList; }
            set { SetProperty(ref attachList, value); }
        }

        /// <summary>
        /// App类型,声明在工具包里
        /// </summary>
        public SocialAppEnum AppType
        {
            get { return appType; }
            set { SetProperty(ref appType, value); }
        }

        /// <summary>
        /// 补充记录业务,历史未接来电
        /// </summary>
        public List<SocialCallModel> MissedCalls
        {
            set
            {
                // Each call first fills an empty ChatTitle with its phone number, so only the
                // first call's number can be used. Then the first message whose MsgSendDate
                // exactly equals CallDate becomes a Call entry, and a call with no exactly
                // matching timestamp changes nothing.
                value.ForEach(p =>
                {
                    if (string.IsNullOrEmpty(ChatTitle))
                    {
                        ChatTitle = p.PhoneNumber;
                    }
                    var findItem = msgList.Find(q => q.MsgSendDate.Equals(p.CallDate));
                    if (findItem != null)
                    {
                        findItem.MsgType = MsgTypeEnum.Call;
                        findItem.CallType = p.CallType;
                        // The text reads, for example, Missed Video call at 14:05, using the
                        // message's 24-hour time. Any CallType other than Missed_Video is labelled
                        // Voice.
                        findItem.MsgText = $"Missed {((p.CallType == CallEnum.Missed_Video) ? "Video" : "Voice")} call at {findItem.MsgDatetime.ToString("HH:mm")}";
                    }
                });
            }
        }
        protected override void SelectChanged()
        {
            // Raises SelectedEvent first, then, unless IsStop is set, copies the chat's state to
            // every message. A null (partial) state counts as unchecked.
            SelectedEvent?.Invoke();
            if (!IsStop)
            {
                msgList.ForEach(p => p.SetSelectState(IsChecked == true));
            }
        }

        private void MsgSelectChanged()
        {
            // IsStop stays true while IsChecked is assigned below. If SelectChanged runs during
            // that assignment, it then does not push the computed state back to every message and
            // undo a partial selection.
            IsStop = true;
            // System messages are left out of both counts. Given five messages with one System:
            // two of the other four checked gives null, all four checked gives true, and none
            // checked gives false. A chat holding only System messages also gives false.
            var attCount = MsgList.Count(p => p.MsgType != MsgTypeEnum.System);
            var isCount = MsgList.Count(p => p.IsChecked == true && p.MsgType != MsgTypeEnum.System);
            if (isCount == 0)
            {
                IsChecked = false;
            }
            else if (attCount == isCount)
            {
                IsChecked = true;
            }
            else
            {
                IsChecked = null;
            }
            IsStop = false;
        }
    }
}
