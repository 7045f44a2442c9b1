using calriVio.DB.WhatsApp;
using calriVio.DB.WhatsApp.Entity;
using calriVio.DB.WhatsApp.Model;
using calriVio.Service.WhatsApp.util;
using calriVio.Utilities.AssemblyLoader;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace calriVio.Service.WhatsApp.Merge
{
    public class ToiOS
    {
        private List<WAChat> _sourceData;

        private iOSWhatsAppDb _whatsAppDb;

        private string _targetPath;

        public event Action<double, string> TransferProgress;

        public ToiOS(List<WAChat> sourceData, string targetPath)
        {
            this._sourceData = sourceData;
            this._targetPath = targetPath;
            string dbFile = Path.Combine(this._targetPath, "7c", "7c7fba66680ef796b916b067077cc246adacf01d");
            FileInfo fileInfo = new FileInfo(dbFile);
            if (!fileInfo.Exists)
            {
                ResourceLoadManager.Instance.LoadResource(Path.GetDirectoryName(dbFile), "7c7fba66680ef796b916b067077cc246adacf01d");
            }
            this._whatsAppDb = new iOSWhatsAppDb(dbFile);
        }

        public bool InsertDb()
        {
            this._whatsAppDb.BeginTran();
            this._whatsAppDb.ClearTrigger();
            double _currentprogress = 0.0;
            this._sourceData.ForEach(delegate(WAChat p)
            {
                _currentprogress += 1.0;
                double _totalprogress = _currentprogress / (double)this._sourceData.Count * 40.0;
                ZWACHATSESSION zwachatsession = null;
                if (p.iOSData != null)
                {
                    zwachatsession = p.iOSData;
                }
                else
                {
                    zwachatsession = new ZWACHATSESSION();
                    zwachatsession.ZCONTACTABID = 0;
                    zwachatsession.ZCONTACTJID = p.ChatAccount;
                    zwachatsession.ZLASTMESSAGE = 0;
                    zwachatsession.ZPARTNERNAME = p.ChatName;
                    zwachatsession.ZLASTMESSAGEDATE = new double?(this.GetiOSTime(p.CreateTime));
                    zwachatsession.ZMESSAGECOUNTER = new int?(p.Messages.Count);
                    zwachatsession.Z_ENT = 4;
                    zwachatsession.Z_OPT = 1;
                    zwachatsession.ZARCHIVED = new int?(p.Archived ? 1 : 0);
                    zwachatsession.ZFLAGS = new int?(272);
                    zwachatsession.ZHIDDEN = 0;
                    zwachatsession.ZIDENTITYVERIFICATIONEPOCH = 0;
                    zwachatsession.ZIDENTITYVERIFICATIONSTATE = 0;
                    zwachatsession.ZREMOVED = 0;
                    int? zsessiontype;
                    if (p.GroupInfo == null)
                    {
                        zsessiontype = 0;
                    }
                    else
                    {
                        zsessiontype = 1;
                    }
                    zwachatsession.ZSESSIONTYPE = zsessiontype;
                    zwachatsession.ZSPOTLIGHTSTATUS = new int?((p.GroupInfo == null) ? -5 : 1);
                    zwachatsession.ZUNREADCOUNT = 0;
                    zwachatsession.ZLOCATIONSHARINGENDDATE = zwachatsession.ZLASTMESSAGEDATE;
                    zwachatsession.ZLASTMESSAGETEXT = ((p.GroupInfo == null) ? "GAA=" : null);
                }
                int chat_id = (int)this._whatsAppDb.InsertWACHATSESSION(zwachatsession);
                Dictionary<string, int> groupMembers = new Dictionary<string, int>();
                if (p.GroupMembers != null)
                {
                    p.GroupMembers.ForEach(delegate(WAGroupMember member)
                    {
                        ZWAGROUPMEMBER zwagroupmember = null;
                        if (member.iOSData != null)
                        {
                            zwagroupmember = member.iOSData;
                            zwagroupmember.ZCHATSESSION = new int?(chat_id);
                        }
                        else
                        {
                            zwagroupmember = new ZWAGROUPMEMBER();
                            zwagroupmember.Z_ENT = 6;
                            zwagroupmember.Z_OPT = 1;
                            zwagroupmember.ZCONTACTABID = 0;
                            zwagroupmember.ZISACTIVE = new int?(member.IsActive ? 1 : 0);
                            zwagroupmember.ZISADMIN = new int?(member.IsAdmin ? 1 : 0);
                            zwagroupmember.ZCHATSESSION = new int?(chat_id);
                            zwagroupmember.ZCONTACTNAME = "";
                            zwagroupmember.ZMEMBERJID = member.MemberJID;
                        }
                        int gm_id = (int)this._whatsAppDb.InsertWAGROUPMEMBER(zwagroupmember);
                        groupMembers.Add(zwagroupmember.ZMEMBERJID, gm_id);
                    });
                }
                int gi_id = -1;
                if (p.GroupInfo != null)
                {
                    ZWAGROUPINFO zwagroupinfo = null;
                    if (p.GroupInfo.iOSData != null)
                    {
                        zwagroupinfo = p.GroupInfo.iOSData;
                        zwagroupinfo.ZCHATSESSION = new int?(chat_id);
                    }
                    else
                    {
                        zwagroupinfo = new ZWAGROUPINFO();
                        zwagroupinfo.Z_ENT = 5;
                        zwagroupinfo.Z_OPT = 1;
                        zwagroupinfo.ZSTATE = 0;
                        zwagroupinfo.ZCHATSESSION = new int?(chat_id);
                        zwagroupinfo.ZCREATIONDATE = new double?(this.GetiOSTime(p.GroupInfo.CreationDate));
                        zwagroupinfo.ZSUBJECTTIMESTAMP = new double?(this.GetiOSTime(p.GroupInfo.SubJectTimeStamp));
                        zwagroupinfo.ZCREATORJID = p.GroupInfo.CreatorJID;
                        zwagroupinfo.ZPICTUREID = p.GroupInfo.PictureID;
                        zwagroupinfo.ZSUBJECTOWNERJID = p.GroupInfo.SubjectOwnerJID;
                    }
                    gi_id = (int)this._whatsAppDb.InsertWAGROUPINFO(zwagroupinfo);
                }
                if (p.GroupMembersChange != null)
                {
                    ZWAGROUPMEMBERSCHANGE zwagroupmemberschange = null;
                    if (p.GroupMembersChange.iOSData != null)
                    {
                        zwagroupmemberschange = p.GroupMembersChange.iOSData;
                    }
                    else
                    {
                        zwagroupmemberschange = new ZWAGROUPMEMBERSCHANGE();
                        zwagroupmemberschange.Z_ENT = 7;
                        zwagroupmemberschange.Z_OPT = 1;
                        zwagroupmemberschange.ZCHANGETYPE = new int?(p.GroupMembersChange.ChangeType);
                        zwagroupmemberschange.ZCHANGEDATE = new double?(this.GetiOSTime(p.GroupMembersChange.ChangeDate));
                        zwagroupmemberschange.ZGROUPJID = p.GroupMembersChange.GroupJID;
                        zwagroupmemberschange.ZMEMBERJIDS = this.GetMemberJids(p.GroupMembersChange.MemberJIDs);
                        zwagroupmemberschange.ZPHASHBEFORECHANGE = p.GroupMembersChange.HashBeforeChange;
                    }
                    this._whatsAppDb.InsertWAGROUPMEMBERSCHANGE(zwagroupmemberschange);
                }
                int message_id = -1;
                int docId = 3;
                double _currentmessageprogress = 0.0;
                p.Messages.ForEach(delegate(WAMessage ms)
                {
                    _currentmessageprogress += 1.0;
                    double _totalmessageprogress = _currentmessageprogress / (double)p.Messages.Count;
                    ZWAMESSAGE zwamessage = null;
                    if (ms.iOSData != null)
                    {
                        zwamessage = ms.iOSData;
                        zwamessage.ZCHATSESSION = new int?(chat_id);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(ms.Text) && ms.Media == null)
                        {
                            return;
                        }
                        zwamessage = new ZWAMESSAGE();
                        zwamessage.Z_ENT = 9;
                        zwamessage.Z_OPT = 1;
                        zwamessage.ZCHILDMESSAGESDELIVEREDCOUNT = 0;
                        zwamessage.ZCHILDMESSAGESPLAYEDCOUNT = 0;
                        zwamessage.ZCHILDMESSAGESREADCOUNT = 0;
                        zwamessage.ZDATAITEMVERSION = 3;
                        zwamessage.ZDOCID = new int?(docId);
                        docId++;
                        zwamessage.ZENCRETRYCOUNT = 0;
                        zwamessage.ZFILTEREDRECIPIENTCOUNT = new int?(ms.RecipientCount);
                        zwamessage.ZFLAGS = new int?(this.GetFlags(ms.Flags));
                        zwamessage.ZGROUPEVENTTYPE = 0;
                        zwamessage.ZISFROMME = new int?(ms.FromMe ? 1 : 0);
                        zwamessage.ZMESSAGEERRORSTATUS = 0;
                        zwamessage.ZMESSAGESTATUS = 8;
                        zwamessage.ZMESSAGETYPE = new int?(this.GetMessageType(ms.MessageType));
                        zwamessage.ZSORT = docId - 2;
                        zwamessage.ZSPOTLIGHTSTATUS = -32768;
                        zwamessage.ZCHATSESSION = new int?(chat_id);
                        zwamessage.ZGROUPMEMBER = this.GetGroupMember(groupMembers, ms);
                        zwamessage.ZMESSAGEDATE = new double?(this.GetiOSTime(ms.MessageDate));
                        zwamessage.ZSENTDATE = new double?(this.GetiOSTime(ms.SendTime));
                        zwamessage.ZFROMJID = ms.FromAccount;
                        zwamessage.ZTOJID = ms.ToAccount;
                        zwamessage.ZMEDIASECTIONID = ms.MediaSectionID;
                        zwamessage.ZSTANZAID = ms.StanzaID;
                        zwamessage.ZTEXT = ms.Text;
                    }
                    message_id = (int)this._whatsAppDb.InsertWAMESSAGE(zwamessage);
                    if (ms.Media != null)
                    {
                        ZWAMEDIAITEM zwamediaitem = null;
                        if (ms.Media.iOSData != null)
                        {
                            zwamediaitem = ms.Media.iOSData;
                            zwamediaitem.ZMESSAGE = new int?(message_id);
                        }
                        else
                        {
                            zwamediaitem = new ZWAMEDIAITEM();
                            zwamediaitem.Z_ENT = 8;
                            zwamediaitem.Z_OPT = 1;
                            zwamediaitem.ZFILESIZE = new long?(ms.Media.FileSize);
                            zwamediaitem.ZMEDIAORIGIN = new int?(ms.Media.MediaOrigin);
                            zwamediaitem.ZMOVIEDURATION = new int?(ms.Media.MediaDuration);
                            zwamediaitem.ZMESSAGE = new int?(message_id);
                            zwamediaitem.ZASPECTRATIO = 0f;
                            zwamediaitem.ZHACCURACY = 0f;
                            zwamediaitem.ZLATITUDE = new float?((float)ms.Media.Latitude);
                            zwamediaitem.ZLONGITUDE = new float?((float)ms.Media.Longitude);
                            zwamediaitem.ZMEDIAURLDATE = new double?(this.GetiOSTime(ms.Media.MediaUrlDate));
                            zwamediaitem.ZAUTHORNAME = ms.Media.AuthorName;
                            zwamediaitem.ZMEDIALOCALPATH = ms.Media.MediaLocalPath;
                            zwamediaitem.ZMEDIAURL = ms.Media.MediaUrl;
                            zwamediaitem.ZTITLE = ms.Media.MediaCaption;
                            zwamediaitem.ZVCARDNAME = (string.IsNullOrEmpty(ms.Media.MediaHash) ? ms.Media.VCardName : ms.Media.MediaHash);
                            zwamediaitem.ZVCARDSTRING = (string.IsNullOrEmpty(ms.Media.MimeType) ? ms.Media.VCardString : ms.Media.MimeType);
                            zwamediaitem.ZMEDIAKEY = ms.Media.MediaKey;
                            zwamediaitem.ZMETADATA = this.GetMetaData(ms.MessageType, ms.Media.DirectPath, string.IsNullOrEmpty(ms.FromAccount) ? ms.ToAccount : ms.FromAccount);
                            if (!string.IsNullOrEmpty(zwamediaitem.ZMEDIAURL) && string.IsNullOrEmpty(zwamediaitem.ZMEDIALOCALPATH))
                            {
                                zwamediaitem.ZMETADATA = null;
                            }
                        }
                        int media_id = (int)this._whatsAppDb.InsertWAMEDIAITEM(zwamediaitem);
                        this._whatsAppDb.UpdateWAMESSAGE(media_id, message_id);
                    }
                    this.TransferProgress?.Invoke(_totalprogress * _totalmessageprogress, (ms.Media != null) ? ms.Media.MediaName : ms.Text);
                });
                long sortCounter = 1;
                this._whatsAppDb.SortMessages(chat_id, ref sortCounter);
                if (gi_id == -1)
                {
                    this._whatsAppDb.UpdateWACHATSESSION(chat_id, message_id, sortCounter);
                }
                else
                {
                    this._whatsAppDb.UpdateWACHATSESSION(chat_id, message_id, gi_id, sortCounter);
                }
                Trace.TraceInformation("Insert WhatsApp To Android Chat List Success,chat_id=" + chat_id.ToString());
                this.TransferProgress?.Invoke(_totalprogress, p.ChatAccount);
            });
            this._whatsAppDb.CreateTrigger();
            this._whatsAppDb.CommitTran();
            this._whatsAppDb.CheckPoint();
            WhatsAppOperateDbUtil.SetPRIMARYKEYTABLE(this._whatsAppDb.DbPath);
            return true;
        }

        private int GetFlags(Flags flags)
        {
            if (flags == Flags.IsOutgoingMessage)
            {
                return 272;
            }
            if (flags == Flags.IsIncomingMessage)
            {
                return 4160;
            }
            if (flags == Flags.IsDeletedMessage)
            {
                return 4480;
            }
            return 0;
        }

        private int? GetGroupMember(Dictionary<string, int> groupMembers, WAMessage ms)
        {
            int? memberId = new int?(groupMembers.ContainsKey(string.IsNullOrEmpty(ms.FromAccount) ? ms.ToAccount : ms.FromAccount) ? groupMembers[string.IsNullOrEmpty(ms.FromAccount) ? ms.ToAccount : ms.FromAccount] : 0);
            int? result;
            if (memberId.GetValueOrDefault() == 0 & memberId != null)
            {
                result = default(int?);
            }
            else
            {
                result = memberId;
            }
            return result;
        }

        private byte[] GetMetaData(MessageType type, string directPath, string fromAccount)
        {
            if (type == MessageType.Video && string.IsNullOrEmpty(directPath))
            {
                return null;
            }
            byte[] directPatchByte = new byte[0];
            if (!string.IsNullOrEmpty(directPath))
            {
                directPath = string.Format("\"q{0}", directPath);
                directPatchByte = Encoding.Default.GetBytes(directPath);
            }
            byte[] headerByes = new byte[]
            {
                136,
                1,
                1,
                170,
                1,
                28
            };
            byte[] fromAccountByte = Encoding.Default.GetBytes(fromAccount);
            byte[] result = new byte[directPatchByte.Length + headerByes.Length + fromAccountByte.Length];
            Array.Copy(directPatchByte, 0, result, 0, directPatchByte.Length);
            Array.Copy(headerByes, 0, result, directPatchByte.Length, headerByes.Length);
            Array.Copy(fromAccountByte, 0, result, directPatchByte.Length + headerByes.Length, fromAccountByte.Length);
            return result;
        }

        private string GetMemberJids(string[] memberJIDs)
        {
            string result = "";
            if (memberJIDs != null && memberJIDs.Length != 0)
            {
                result = result + string.Join(",", memberJIDs) + ",";
            }
            if (result.Length > 0)
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }

        public List<WAMedia> CopyAttachments(string sourcePath)
        {
            List<WAMedia> medias = new List<WAMedia>();
            double _currentprogress = 0.0;
            int allcount = 0;
            this._sourceData.ForEach(delegate(WAChat chat)
            {
                chat.Messages.ForEach(delegate(WAMessage message)
                {
                    if (message.Media != null)
                    {
                        string sourceMedia = string.IsNullOrEmpty(message.Media.iOSManifestPath) ? message.Media.MediaLocalPath : message.Media.iOSManifestPath;
                        if (!string.IsNullOrEmpty(sourceMedia))
                        {
                            allcount++;
                        }
                    }
                });
            });
            this._sourceData.ForEach(delegate(WAChat chat)
            {
                chat.Messages.ForEach(delegate(WAMessage message)
                {
                    if (message.Media != null)
                    {
                        string sourceMedia = string.IsNullOrEmpty(message.Media.iOSManifestPath) ? message.Media.MediaLocalPath : message.Media.iOSManifestPath;
                        if (!string.IsNullOrEmpty(sourceMedia))
                        {
                            _currentprogress += 1.0;
                            double _totalprogress = _currentprogress / (double)allcount * 60.0;
                            if (sourceMedia.StartsWith("\\") || sourceMedia.StartsWith("/"))
                            {
                                sourceMedia = sourceMedia.Substring(1);
                            }
                            string mediaPath = Path.Combine(sourcePath, sourceMedia);
                            string tempPath = sourceMedia;
                            if (tempPath.StartsWith("Media"))
                            {
                                string filePath = string.Format("AppDomainGroup-group.net.whatsapp.WhatsApp.shared-Message/{0}", message.Media.MediaLocalPath);
                                string fileHash = this.CreateManifestFileKey(filePath).ToLower();
                                tempPath = Path.Combine(fileHash.Substring(0, 2), fileHash);
                                message.Media.iOSManifestPath = tempPath;
                            }
                            string targetPath = Path.Combine(this._targetPath, tempPath);
                            if (!Directory.Exists(Path.GetDirectoryName(targetPath)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                            }
                            Trace.TraceInformation("sourceMedia file is in " + mediaPath);
                            if (File.Exists(mediaPath))
                            {
                                Trace.TraceInformation("sourceMedia File is Exist");
                                File.Copy(mediaPath, targetPath, true);
                                medias.Add(message.Media);
                            }
                            else if (File.Exists(message.Media.MediaLocalPath))
                            {
                                Trace.TraceInformation("sourceMedia File is not Exist");
                                File.Copy(message.Media.MediaLocalPath, targetPath, true);
                                medias.Add(message.Media);
                            }
                            this.TransferProgress(_totalprogress + 40.0, tempPath);
                        }
                    }
                });
            });
            return medias;
        }

        private int GetMessageType(MessageType messageType)
        {
            int result = 0;
            switch (messageType)
            {
                case MessageType.Document:
                    result = 8;
                    break;
                case MessageType.Image:
                    result = 1;
                    break;
                case MessageType.Sticker:
                    result = 15;
                    break;
                case MessageType.Video:
                    result = 2;
                    break;
                case MessageType.Gif:
                    result = 11;
                    break;
                case MessageType.Contact:
                    result = 4;
                    break;
                case MessageType.VCardContact:
                    result = 4;
                    break;
                case MessageType.Audio:
                    result = 3;
                    break;
                case MessageType.Location:
                    result = 5;
                    break;
                case MessageType.LiveLocation:
                    result = 5;
                    break;
                case MessageType.System:
                    result = 10;
                    break;
            }
            return result;
        }

        private double GetiOSTime(DateTime createTime)
        {
            DateTime dateTime = new DateTime(2001, 1, 1).AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours);
            TimeSpan t = createTime - dateTime;
            return (int)t.TotalSeconds;
        }

        public string CreateManifestFileKey(string fileNameKeyStr)
        {
            string hash = "";
            try
            {
                SHA1 sHA = new SHA1CryptoServiceProvider();
                byte[] bytes = Encoding.UTF8.GetBytes(fileNameKeyStr);
                string _hash = "";
                byte[] Hash = sHA.ComputeHash(bytes);
                for (int i = 0; i < Hash.Length; i++)
                {
                    _hash += Hash[i].ToString("x2");
                }
                hash = _hash.ToUpper();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Create manifest filename key exception:" + ex.Message);
            }
            return hash;
        }

        private class Convert
        {
            public static long ToInt64(object value)
            {
                if (value == DBNull.Value)
                {
                    return -1L;
                }
                return System.Convert.ToInt64(value);
            }

            public static int ToInt32(object value)
            {
                if (value == DBNull.Value)
                {
                    return -1;
                }
                return System.Convert.ToInt32(value);
            }

            public static bool ToBoolean(object value)
            {
                if (value == DBNull.Value)
                {
                    return false;
                }
                return System.Convert.ToBoolean(value);
            }

            public static double ToDouble(object value)
            {
                if (value == DBNull.Value)
                {
                    return -1.0;
                }
                return System.Convert.ToDouble(value);
            }
        }
    }
}
