/*
 * Turns a SELLEVEXDevice, parsed from a backup or fetched from a phone, into a list of common
 * records for one requested category. Convert picks the category branch, then either maps the
 * items itself with a Get* helper or hands the list to DataConvertAdapter. Every branch returns
 * its list boxed as objects. The backup path given to the constructor is prefixed to stored file
 * paths, and for messages it is also written back into the attachment objects of the source model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Shared.BasicData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Enums;
using PhoneTrans.Enums.DeviceData;
using calriVio.Utilities.CorrectString;
using System.Web;
using PhoneTrans.Transmission.DataConversion;

namespace PhoneTrans.Query.Android.Data.Convert
{
    /// <summary>
    /// 将获取到的设备数据，转化成统一的数据格式。
    /// </summary>
    class ConvertData
    {
        /// <summary>
        /// 当查询备份时的备份路径，为null时则是查询的设备
        /// </summary>
        string _backupPath { get; set; }

        /// <summary>
        /// QueryBackup passes the folder it read and QueryDevice passes null. C# concatenation
        /// treats null as empty, so null + /sdcard/a.mp3 gives /sdcard/a.mp3.
        /// </summary>
        public ConvertData(string backupPath)
        {
            _backupPath = backupPath;
        }

        /// <summary>
        /// 将获取到的设备数据，转化成统一的数据格式。
        /// </summary>
        /// <param name="device">设备的数据模型</param>
        /// <param name="dataType">查询的数据类型</param>
        /// <returns>当前是什么数据类型，就返回什么对象的list</returns>
        public List<object> Convert(SELLEVEXDevice device, MenuItemCategory dataType)
        {
            // Categories are tested as bits in a fixed order (APK, APP, Music, Calendar,
            // CallHistory, Contact, Document, PDF, Photo, Ringtone, SMSMessage, Video, Zip), and
            // the first set bit wins. A value carrying both the APP and Music bits returns only
            // apps.
            DataConvertAdapter dataConvertAdapter = DataConvertAdapter.GetInstance();
            //APK
            if ((dataType & MenuItemCategory.APK) != 0)
            {
                List<UniversalAPP> result = GetAPK(device.Apk.ToList());
                // The Get* helpers always return a list, so this test only matters for adapter
                // branches; an empty source gives an empty list, not null.
                if (result == null)
                {
                    return null;
                }
                // OfType<object> boxes each record as object and would also drop any null entries.
                return result.OfType<object>().ToList();
            }
            //APP
            if ((dataType & MenuItemCategory.APP) != 0)
            {
                List<UniversalAPP> result = GetAPP(device.App.ToList());
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //Music
            if ((dataType & MenuItemCategory.Music) != 0)
            {
                List<UniversalMusic> result = GetMusic(device.Audio.ToList());
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //日历
            if ((dataType & MenuItemCategory.Calendar) != 0)
            {
                // All adapter calls pass TransferDataType.Backup, also when the model came from a
                // phone.
                List<UniversalCalendar> result = dataConvertAdapter.ConvertDataToUniversal<UniversalCalendar, SELLEVEXCalendarAccount>(device.Account.ToList(), TransferDataType.Backup, DataCategory.Calender, "");
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //通话记录
            if ((dataType & MenuItemCategory.CallHistory) != 0)
            {
                List<UniversalCallHistory> result = dataConvertAdapter.ConvertDataToUniversal<UniversalCallHistory, SELLEVEXCallContact>(device.CallContact.ToList(), TransferDataType.Backup, DataCategory.CallHistory, "");
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //联系人
            if ((dataType & MenuItemCategory.Contact) != 0)
            {
                List<UniversalContact> result = dataConvertAdapter.ConvertDataToUniversal<UniversalContact, SELLEVEXContact>(device.Contact.ToList(), TransferDataType.Backup, DataCategory.Contact, "");
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //下载的文档
            if ((dataType & MenuItemCategory.Document) != 0)
            {
                // Document, PDF and Zip share GetDocument and differ only in the source
                // collection: Document, Book or Zipped. Book also receives the *.pdf and *.epub
                // entries that QueryBackup moves out of Document.
                List<UniversalSystemFile> result = GetDocument(device.Document.ToList());
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //PDF电子书
            if ((dataType & MenuItemCategory.PDF) != 0)
            {
                List<UniversalSystemFile> result = GetDocument(device.Book.ToList());
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //照片
            if ((dataType & MenuItemCategory.Photo) != 0)
            {
                List<UniversalPhotoAlbum> result = GetPhoto(device.Album.ToList());
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //铃声
            if ((dataType & MenuItemCategory.Ringtone) != 0)
            {
                List<UniversalMusic> result = GetRingtone(device.Ringtone.ToList());
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //短信
            if ((dataType & MenuItemCategory.SMSMessage) != 0)
            {
                // ToList copies only the list; the chats and their messages are the same objects
                // as in the model, so the rewrite below changes the cached data.
                List<IMBSMSChat> sellevexChats = device.SmsChat.ToList();
                SetSmsChatAttachmentsBackupPath(sellevexChats);  // 查询备份，需要重新设置附件的备份Path（因为List<IMBSMSChat>.Message.Attachment.APath存的是备份文件的相对路径）
                // Conversion runs after the attachment paths are rewritten, so backup records
                // carry full local paths.
                List<UniversalMessage> result = dataConvertAdapter.ConvertDataToUniversal<UniversalMessage, IMBSMSChat>(sellevexChats, TransferDataType.Backup, DataCategory.SMSMessage, "");
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //视频
            if ((dataType & MenuItemCategory.Video) != 0)
            {
                List<UniversalVideo> result = GetVideo(device.Video.ToList());
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            //压缩包
            if ((dataType & MenuItemCategory.Zip) != 0)
            {
                List<UniversalSystemFile> result = GetDocument(device.Zipped.ToList());
                if (result == null)
                {
                    return null;
                }
                return result.OfType<object>().ToList();
            }
            // If no tested bit is set, for example a value of 0 or only other categories, the
            // method returns null, which the queries pass back to their caller.
            return null;
        }

        /// <summary>
        /// Rewrites attachment paths in place and fills each attachment's size from the file on
        /// disk.
        /// </summary>
        private void SetSmsChatAttachmentsBackupPath(List<IMBSMSChat> messages)
        {
            foreach (var smsChat in messages)
            {
                // Chats with a null message list are skipped.
                if (smsChat.SmsMessage == null)
                {
                    continue;
                }
                List<IMBSMSChat.Types.Message> smsMessages = smsChat.SmsMessage.ToList();
                smsMessages.ForEach(sms => {
                    List<IMBSMSChat.Types.Message.Types.Attachment> attachments = sms.Attachment.ToList();
                    attachments.ForEach(attachment => {
                        // Prefixes only when a backup path is set and not already present, so
                        // repeated lookups on the cached model never prefix twice. With backup
                        // D:\bk, the path \att\1.jpg becomes D:\bk\att\1.jpg once and then stays
                        // that way.
                        if (!string.IsNullOrEmpty(_backupPath) && !attachment.APath.StartsWith(_backupPath))
                            attachment.APath = _backupPath + attachment.APath;
                        // ASize is overwritten with the local file length only when the file
                        // exists, so for phone queries it changes only if that path exists on this
                        // computer.
                        if(File.Exists(attachment.APath))
                            attachment.ASize = new FileInfo(attachment.APath).Length;
                    });
                });
            }
        }

        /// <summary>
        /// Reads APK entries stored as SELLEVEXDocument; PathInDevice keeps the raw DPath.
        /// </summary>
        private List<UniversalAPP> GetAPK(List<SELLEVEXDocument> data)
        {
            List<UniversalAPP> result = new List<UniversalAPP>();
            foreach (var item in data)
            {
                // Path is joined by plain concatenation with no separator added: D:\bk plus
                // \apk\a.apk gives D:\bk\apk\a.apk, while apk\a.apk would give D:\bkapk\a.apk.
                UniversalAPP univeral = new UniversalAPP()
                {
                    Path = _backupPath + item.DPath,
                    PathInDevice = item.DPath,
                    DisplayName = item.DName,
                    Title =item.DName.TryGetFileNameWithoutExtension(),
                    FileName=item.DName,
                    Extension=item.DName.TryGetExtension(),
                    Size=item.DFileSize,
                    AddedTime=item.DCreateTime,
                    DownloadURL=item.DDownloadUrl
                };
                result.Add(univeral);
            }
            return result;
        }

        /// <summary>
        /// Same mapping shape as GetAPK but from SELLEVEXApp fields, adding VersionString and
        /// leaving AddedTime unset. A backup stores APath as Card/Apps/x.apk, with no leading
        /// slash, so it is joined like GetRingtone's MPath.
        /// </summary>
        private List<UniversalAPP> GetAPP(List<SELLEVEXApp> data)
        {
            List<UniversalAPP> result = new List<UniversalAPP>();
            foreach (var item in data)
            {
                UniversalAPP univeral = new UniversalAPP()
                {
                    Path = string.IsNullOrEmpty(_backupPath) ? item.APath : Path.Combine(_backupPath, item.APath.TrimStart('/', '\\')),
                    PathInDevice = item.APath,
                    DisplayName = item.AName,
                    Title = item.AName.TryGetFileNameWithoutExtension(),
                    FileName = item.AName,
                    Extension = item.AName.TryGetExtension(),
                    Size = item.ASize,
                    DownloadURL = item.ADownloadUrl,
                    VersionString = item.AVersion
                };
                result.Add(univeral);
            }
            return result;
        }
        
        /// <summary>
        /// Maps audio items with the same concatenated Path. PathInDevice comes from MUrl rather
        /// than MPath, and MDuration is narrowed to int by a cast.
        /// </summary>
        private List<UniversalMusic> GetMusic(List<SELLEVEXMedia> data)
        {
            List<UniversalMusic> result = new List<UniversalMusic>();
            foreach (var item in data)
            {
                UniversalMusic musicItem = new UniversalMusic()
                {
                    Path = _backupPath + item.MPath,
                    DisplayName = item.MName,
                    Title = item.MName.TryGetFileNameWithoutExtension(),
                    FileName = item.MName,
                    Extension = item.MName.TryGetExtension(),
                    Album = item.MAlbum,
                    AddedTime = item.MCreateTime,
                    DownloadURL = item.MDownloadUrl,
                    Duration = (int)item.MDuration,
                    ModifiedTime = item.MModifiedTime,
                    Size = item.MSize,
                    PathInDevice= item.MUrl,
                    Genre = item.MGenre,
                    Artist = item.MSinger,
                    Year = item.MYear,
                    BitRate=item.MBitRate,
                    SampleRate = item.MSampleRate,
                    Channels = item.MChannels
                };
                // Empty artwork leaves Artwork unset; otherwise the bytes are copied into a new
                // array owned by the record.
                if (item.MArtwork.Length > 0)
                {
                    musicItem.Artwork = new byte[item.MArtwork.Length];
                    Array.Copy(item.MArtwork.ToArray(), musicItem.Artwork, musicItem.Artwork.Length);
                }
                result.Add(musicItem);
            }
            return result;
        }

        /// <summary>
        /// Never returns null; an empty source gives an empty list.
        /// </summary>
        private List<UniversalSystemFile> GetDocument(List<SELLEVEXDocument> data)
        {
            List<UniversalSystemFile> result = new List<UniversalSystemFile>();
            data.ForEach(I =>
            {
                // PathInDevice is rebuilt from the parent name and the file name rather than taken
                // from DPath: Download and a.pdf give Download/a.pdf.
                UniversalSystemFile item = new UniversalSystemFile()
                {
                    Path = _backupPath+I.DPath,
                    DisplayName = I.DName,
                    Title = I.DName.TryGetFileNameWithoutExtension(),
                    FileName = I.DName,
                    Extension = I.DName.TryGetExtension(),
                    Size = I.DFileSize,
                    AddedTime = I.DCreateTime,
                    DownloadURL = I.DDownloadUrl,
                    PathInDevice = I.DParentName + "/" + I.DName
                };
                result.Add(item);
            });
            return result;
        }

        /// <summary>
        /// Returns one record per album with its photos nested inside. Album titles are
        /// URL-decoded, so My%20Album and My+Album both become My Album.
        /// </summary>
        private List<UniversalPhotoAlbum> GetPhoto(List<SELLEVEXAlbum> data)
        {
            List<UniversalPhotoAlbum> result = new List<UniversalPhotoAlbum>();
            foreach (var item in data)
            {
                UniversalPhotoAlbum albumItem = new UniversalPhotoAlbum()
                {
                    Title = HttpUtility.UrlDecode(item.AName)
                };
                // The album is added before its photos are filled; the list holds the same object,
                // so the photos still appear in the result.
                result.Add(albumItem);
                foreach (var photo in item.Photo)
                {
                    // Photo records get no Title, unlike the other converters, and take
                    // PathInDevice from PUrl.
                    UniversalPhoto photoItem = new UniversalPhoto()
                    {
                        Path = _backupPath + photo.PPath,
                        DisplayName = photo.PName,
                        FileName = photo.PName,
                        Extension = photo.PName.TryGetExtension(),
                        AddedTime = photo.PCreateTime,
                        DownloadURL = photo.PDownloadUrl,
                        ModifiedTime = photo.PModifiedTime,
                        Size = photo.PSize,
                        ThumbnailUrl = photo.PThumbnailUrl,
                        PathInDevice= photo.PUrl
                    };
                    albumItem.Photos.Add(photoItem);
                }
            }
            return result;
        }

        /// <summary>
        /// Records are tagged with the Ringtone file type so they stay apart from music.
        /// </summary>
        private List<UniversalMusic> GetRingtone(List<SELLEVEXMedia> data)
        {
            List<UniversalMusic> result = new List<UniversalMusic>();
            foreach (var item in data)
            {
                // As in GetAPP and unlike the other converters, this path is joined with
                // Path.Combine, which adds a separator when needed. Leading separators of MPath are
                // trimmed for a backup, so \r\a.mp3 and r\a.mp3 both land in the backup folder;
                // with no backup path (a phone) MPath stays as it is.
                UniversalMusic musicItem = new UniversalMusic()
                {
                    Path = string.IsNullOrEmpty(_backupPath) ? item.MPath : Path.Combine(_backupPath, item.MPath.TrimStart('/', '\\')),
                    DisplayName = item.MName,
                    Title = item.MName.TryGetFileNameWithoutExtension(),
                    FileName = item.MName,
                    Extension = item.MName.TryGetExtension(),
                    Album = item.MAlbum,
                    AddedTime = item.MCreateTime,
                    DownloadURL = item.MDownloadUrl,
                    Duration = (int)item.MDuration,
                    ModifiedTime = item.MModifiedTime,
                    Size = item.MSize,
                    PathInDevice = item.MUrl,
                    FileType = Shared.BasicData.Enums.UniversalFileType.Ringtone,
                };
                result.Add(musicItem);
            }
            return result;
        }

        /// <summary>
        /// Same as GetMusic without the album, tag and artwork fields.
        /// </summary>
        private List<UniversalVideo> GetVideo(List<SELLEVEXMedia> data)
        {
            List<UniversalVideo> result = new List<UniversalVideo>();
            foreach (var item in data)
            {
                UniversalVideo videoItem = new UniversalVideo()
                {
                    Path = _backupPath + item.MPath,
                    DisplayName = item.MName,
                    Title = item.MName.TryGetFileNameWithoutExtension(),
                    FileName = item.MName,
                    Extension = item.MName.TryGetExtension(),
                    AddedTime = item.MCreateTime,
                    DownloadURL = item.MDownloadUrl,
                    Duration = (int)item.MDuration,
                    ModifiedTime = item.MModifiedTime,
                    Size = item.MSize,
                    PathInDevice = item.MUrl
                };
                result.Add(videoItem);
            }
            return result;
        }
    }
}
