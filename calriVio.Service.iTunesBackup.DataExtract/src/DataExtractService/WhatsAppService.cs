/*
 * Builds WhatsApp chat and call lists from a device backup and fills in file locations for their
 * attachments and pictures. QueryChat asks the supplied manifest function for files in the shared
 * group domain and keeps the profile-picture entries and the sticker list in fields. It then walks
 * each chat and each of its messages. Picture lookups return empty paths until those fields are
 * set, so QueryCall only finds pictures after QueryChat has run. Pictures are copied out of the
 * backup into a temporary folder made per instance, while attachment paths point at the backed-up
 * files directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using calriVio.DB.WhatsApp;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Utilities;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.PTApplication;
using calriVio.DB.WhatsApp.Model;

namespace calriVio.Service.iTunesBackup.DataExtract.DataExtractService
{
    public class WhatsAppService
    {
        private readonly iOSWhatsAppDb whatsApp;
        private readonly iOSWhatsAppCallDb whatsAppCall;
        /// <summary>
        /// Manifest entries from the latest QueryChat call, searched by path suffix to locate
        /// attachments and stickers.
        /// </summary>
        List<ManifestDataModel> ManifestDatas;
        /// <summary>
        /// Supplied lookup that turns a filter over manifest records into matching manifest
        /// entries.
        /// </summary>
        Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;
        /// <summary>
        /// Entries under "Media/Profile/", used for all picture lookups; null until QueryChat sets
        /// it.
        /// </summary>
        private List<ManifestDataModel> _headFiles = null;
        private List<StickerModel> _stickerFiles;
        /// <summary>
        /// Folder for copied pictures, named "WhatsAppAttach" plus the creation time in
        /// yyyyMMddHHmmss form.
        /// </summary>
        private string _attachmentPath = null;

        private string _keyDomain = "AppDomain-net.whatsapp.WhatsApp";
        private string _keynewDomain = "AppDomainGroup-group.net.whatsapp.WhatsApp.shared";

        public WhatsAppService(iOSWhatsAppDb whatsApp, iOSWhatsAppCallDb whatsAppCall, iOSWhatsAppContactDb whatsAppContact, iOSWhatsAppStickerDb iOSWhatsAppSticker, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest)
        {
            this.whatsApp = whatsApp;
            this.whatsAppCall = whatsAppCall;
            this.whatsAppContact = whatsAppContact;
            this.iOSWhatsAppSticker = iOSWhatsAppSticker;
            this.getManifest = getManifest;
            _attachmentPath = ApplicationTool.GetAttachmentTempFolder("WhatsAppAttach" + DateTime.Now.ToString("yyyyMMddHHmmss"));
        }

        private iOSWhatsAppContactDb whatsAppContact;

        private iOSWhatsAppStickerDb iOSWhatsAppSticker;

        public List<ChatSessionModel> QueryChat()
        {
            // Only files whose domain contains the shared group domain are fetched.
            ManifestDatas = this.getManifest?.Invoke(mb => mb.Domain.Contains(this._keynewDomain));

            var models = whatsApp.GetChatSessionList();

            // Must come after the manifest query, since it filters those entries.
            _headFiles = ManifestDatas.FindAll(p => p.FilePath.StartsWith("Media/Profile/"));
            _stickerFiles = iOSWhatsAppSticker.GetStickers();
            // Each chat gets its pictures and member text first, and then its messages are
            // resolved.
            models.ForEach(p =>
            {
                CreateChatInfo(p);
                p.MsgModelList.ForEach(q =>
                {
                    GetMsgInfo(q);
                });

            });

            return models;
        }

        private void GetMsgInfo(WAMessageModel msg)
        {
            // Messages without an attachment are left unchanged. Types 1, 2, 8 and 11 match their
            // device paths by suffix, and type 15 goes through the sticker list.
            if (msg.AttachmentItem != 0)
            {
                switch (msg.MsgType)
                {
                    case 1:
                    case 2:
                    case 8:
                    case 11:
                        {
                            if (!string.IsNullOrEmpty(msg.MsgAttachMedia.AttachDevicePath))
                            {
                                // Suffix matching takes the first manifest entry whose path ends
                                // with the stored device path.
                                ManifestDataModel file = ManifestDatas.Find(q => q.FilePath.EndsWith(msg.MsgAttachMedia.AttachDevicePath));
                                if (file != null)
                                {
                                    msg.MsgAttachMedia.AttachLocalPath = file.FileBackUpPath;
                                    msg.MsgAttachMedia.AttachFileSize = file.FileSize;
                                }
                            }

                            if (!string.IsNullOrEmpty(msg.MsgAttachMedia.AttachThumbDevicePath))
                            {
                                ManifestDataModel fileThumb = ManifestDatas.Find(q => q.FilePath.EndsWith(msg.MsgAttachMedia.AttachThumbDevicePath));
                                if (fileThumb != null)
                                {
                                    msg.MsgAttachMedia.AttachLocalThumbPath = fileThumb.FileBackUpPath;
                                }

                            }

                        }
                        break;
                    case 15:

                        if (!string.IsNullOrEmpty(msg.MsgAttachMedia.AttachVcardName))
                        {
                            // For type 15, AttachVcardName is compared with each sticker's
                            // FileHash, and the matching sticker's DevicePath then locates the
                            // backed-up file.
                            StickerModel headeFile = _stickerFiles.Find(q => q.FileHash.Equals(msg.MsgAttachMedia.AttachVcardName));
                            if (headeFile != null)
                            {
                                ManifestDataModel fileManifest = ManifestDatas.Find(q => q.FilePath.EndsWith(headeFile.DevicePath));
                                if (fileManifest != null)
                                {
                                    msg.MsgAttachMedia.AttachLocalPath = fileManifest.FileBackUpPath;
                                    msg.MsgAttachMedia.AttachFileSize = fileManifest.FileSize;
                                }
                            }
                        }
                        break;
                }
            }
        }

        public List<WACallModel> QueryCall()
        {

            var models = whatsAppCall.GetWhatsAppCalls();

            // Contact details are looked up for the calls before each call's picture is resolved
            // from JidContact.
            whatsAppContact.GetCallDetails(models);

            models.ForEach(p => p.HeadPath = MathImageCommon(p.JidContact));

            return models;
        }

        private void CreateChatInfo(ChatSessionModel chat)
        {
            // The user's own picture is looked up under the name "Photo".
            chat.MyImage = MathImageCommon("Photo");
            switch (chat.SessionType)
            {
                case (int)WhatsAppChatType.Friend:
                    {

                        chat.ChatImage = GetChatImages(chat.ContactJid);

                        break;
                    }
                case (int)WhatsAppChatType.Group:
                    {

                        if (chat.Groupinfo != null)
                        {
                            // The group picture is found by the file name taken from PicturePath.
                            chat.ChatImage = MathImageCommon(CorrectStringTool.TryGetFileName(chat.Groupinfo.PicturePath));
                        }
                        StringBuilder memberIDSBuilder = new StringBuilder();
                        StringBuilder memberNamesBuilder = new StringBuilder();
                        var members = chat.GroupmemberlList;
                        if (members != null && members.Count > 0)
                        {
                            foreach (var item in members)
                            {
                                // A member with a usable JID is listed as "admin(+N)" or
                                // "Name(+N)" and gets a head image; for example, an admin with
                                // "123@x" gives "admin(+123)". Every member's name is added to the
                                // name list either way.
                                var member = GetMermberJID(item.MemberJid);
                                if (!string.IsNullOrEmpty(member))
                                {
                                    if (item.IsAdmin == 1)
                                    {
                                        string adminName = "admin";
                                        memberIDSBuilder.Append(adminName + "(" + member + ")");
                                    }
                                    else
                                    {
                                        memberIDSBuilder.Append(item.ContactName + "(" + member + ")");
                                    }
                                    memberIDSBuilder.Append(", ");
                                    item.HeadImage = GetChatImages(item.MemberJid);
                                }
                                memberNamesBuilder.Append(item.ContactName);
                                memberNamesBuilder.Append(", ");
                            }
                        }
                        // Joined names fill ContactNames only when it is empty, with the trailing
                        // ", " trimmed. ContactJid is always replaced for group chats, and it
                        // becomes "" when no member has a JID.
                        if (string.IsNullOrEmpty(chat.ContactNames))
                        {
                            var names = memberNamesBuilder.ToString();
                            if (names.EndsWith(", "))
                            {
                                names = names.Substring(0, names.Length - 2);
                            }
                            chat.ContactNames = names;
                        }
                        var contactid = memberIDSBuilder.ToString();
                        if (contactid.EndsWith(", "))
                        {
                            contactid = contactid.Substring(0, contactid.Length - 2);
                        }
                        chat.ContactJid = contactid;
                        break;
                    }
                case (int)WhatsAppChatType.BizFriend:
                    {
                        // BizFriend chats get the literal "-1" as their image instead of a lookup.
                        chat.ChatImage = "-1";
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns "" for empty input, or "+" plus the part before the first "@" when there is one;
        /// otherwise the input is returned unchanged. For example, "123@s" becomes "+123".
        /// </summary>
        private string GetMermberJID(string MermberJID)
        {
            if (string.IsNullOrEmpty(MermberJID))
            {
                return "";
            }

            if (MermberJID.Contains("@"))
            {
                var array = MermberJID.Split('@');
                if (array != null && array.Count() > 0)
                {
                    return "+" + array[0];
                }
            }
            return MermberJID;
        }


        private string GetChatImages(string contactJid)
        {
            var chatImage = "";
            // The part before the first "@", or the whole JID, becomes the picture name prefix.
            if (contactJid.Contains("@"))
            {
                chatImage = contactJid.Split('@').First();
            }
            else
            {
                chatImage = contactJid;

            }
            return MathImageCommon(chatImage);
        }

        /// <summary>
        /// Returns "" for an empty name or no profile list, and null when no file matches.
        /// Otherwise it returns the copy's path, or "" if the backup file is absent. Matching is by
        /// name prefix not followed by a further digit, so "123" does not match "1234…".
        /// </summary>
        private  string MathImageCommon(string fileName)
        {
            
            string filePath = "";
            if (string.IsNullOrEmpty(fileName) || _headFiles == null)
            {
                return filePath;
            }
            var listManifestDataModel = _headFiles.FindAll(s => s.FileName.StartsWith(fileName)
                && (s.FileName.Length == fileName.Length || !char.IsDigit(s.FileName[fileName.Length])));
            // Among the matches, a ".thumb" file is preferred over a ".jpg", and other extensions
            // are never chosen.
            ManifestDataModel manifestDataModel = listManifestDataModel.Find(f => f.FileName.EndsWith(".thumb"));
            if (manifestDataModel==null)
            {
                manifestDataModel= listManifestDataModel.Find(f => f.FileName.EndsWith(".jpg"));
            }
            if (manifestDataModel == null)
            {
                return null;
            }
            // Every call copies the picture again and deletes any earlier copy first. A failed
            // delete is swallowed, and File.Copy without overwrite then throws if the old copy is
            // still there.
            if (System.IO.File.Exists(manifestDataModel.FileBackUpPath))
            {
                filePath = System.IO.Path.Combine(_attachmentPath, manifestDataModel.FileName);
                if (System.IO.File.Exists(filePath))
                {
                    try
                    {
                        System.IO.File.Delete(filePath);
                    }
                    catch (Exception e)
                    {

                    }

                }
                System.IO.File.Copy(manifestDataModel.FileBackUpPath, filePath);
            }
            return filePath;
        }
    }
}
