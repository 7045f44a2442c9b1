/*
 * Keeps a shared registry of backup query sessions, each keyed by a random GUID string and held in
 * a lock-guarded dictionary. The GetQueryKey overloads read the backup's version from Info.plist
 * and its encryption flag from Manifest.plist. For an encrypted backup that is not a full backup,
 * they copy it to a cache folder, check the password through a callback, decrypt the manifest into
 * the copy, and then register a QueryDataModel. QueryData looks the model up and sends the request
 * either to a single-category service for the tool's partial format, or to the backup extractor
 * and converter for other backups; photo albums and media files are cached on the model. StopQuery
 * ends a session, and EncryptManifestToReal and RestoreManifestToOriginal swap the source
 * Manifest.db out and back; all of these need a key from GetQueryKey first.
 */
#region namespace
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Diagnostics;
using calriVio.Utilities;
using calriVio.Utilities.Plist;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Backup;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.Extensions;
using calriVio.Core.Backup.DataExtract;
using calriVio.Core.Backup.Model;
using calriVio.Core.BackupDecryption;
using calriVio.Core.BackupExecutor;
using calriVio.Core.BackupExecutor.Media;
using calriVio.Core.BackupExecutor.Signle;
using calriVio.Core.BackupExecutor.Signle.Category;
using PhoneTrans.Transmission.DataConversion;
using PhoneTrans.Enums.Backup;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using Shared.BasicData;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using Shared.BasicData.Enums;
using calriVio.Utilities.ZIP;
#endregion

namespace PhoneTrans.Query.iOS.Data.Backup
{
    public class QueryBackup
    {
        #region fields

        /// <summary>
        /// Lazily created singleton; Instance checks for null, takes _lockInit and checks again, so
        /// concurrent first calls build only one instance.
        /// </summary>
        private static QueryBackup _queryTool;
        private static object _lockInit = new object();
        public static QueryBackup Instance
        {
            get
            {
                if (_queryTool == null)
                {
                    lock (_lockInit)
                    {
                        if (_queryTool == null) _queryTool = new QueryBackup();
                    }
                }
                return _queryTool;
            }
        }
        /// <summary>
        /// Maps each query key returned by GetQueryKey to its session model; callers take
        /// _lockWaitList around reads and writes of this map.
        /// </summary>
        private Dictionary<string, object> _waitList = new Dictionary<string, object>();
        private object _lockWaitList = new object();

        #endregion

        #region methods
        /// <summary>
        /// Passes an empty password. For an encrypted non-full backup the checker sees "",
        /// IsNullOrEmpty makes it return false, and the key comes back as "".
        /// </summary>
        public string GetQueryKey(string backupPath)
        {
            return this.GetQueryKey(backupPath, "");
        }
        /// <summary>
        /// Wraps the fixed password in the callback form: the outer callback calls the checker
        /// exactly once with that password and returns its verdict, so there is a single attempt.
        /// </summary>
        public string GetQueryKey(string backupPath, string password)
        {
            if (backupPath.IsNullOrEmpty()) { Trace.TraceWarning("Backup path is null."); return ""; }
            return  GetQueryKey(backupPath, GetBackupVersion(backupPath), callback => callback.Invoke(password));
        }

        /// <summary>
        /// 获取查询索引
        /// </summary>
        /// <param name="backupPath">备份路径</param>
        /// <param name="inputPasswordCallack">备份密码</param>
        /// <returns></returns>
        public string GetQueryKey(string backupPath, Func<Func<string, bool>, bool> inputPasswordCallack)
        {
            // The callback receives a checker that can be called any number of times, for example
            // once per password the user types; the session is created only if the callback
            // finally returns true.
            if (backupPath.IsNullOrEmpty()) return "";
            return GetQueryKey(backupPath, GetBackupVersion(backupPath), inputPasswordCallack);
        }
        /// <summary>
        /// Resolves the encryption flag from Manifest.plist before building the session.
        /// </summary>
        public string GetQueryKey(string backupPath, Version version, Func<Func<string, bool>, bool> inputPasswordCallack)
        {
            if (backupPath.IsNullOrEmpty()) return "";
            return GetQueryKey(backupPath, version, CheckBackupIsEncrypted(backupPath), inputPasswordCallack);
        }
        /// <summary>
        /// 获取查询索引
        /// </summary>
        /// <param name="backupPath">备份路径</param>
        /// <param name="inputPasswordCallack">备份密码</param>
        /// <returns></returns>
        public string GetQueryKey(string backupPath, Version version, bool isEncrypted, Func<Func<string, bool>, bool> inputPasswordCallack)
        {
            // Builds and registers one session. Any early return gives "" and registers nothing.
            if (backupPath.IsNullOrEmpty()) return "";

            var query = new QueryDataModel();
            // The token source belongs to the session: StopQuery cancels it, and it is handed to
            // the extractor and to the custom-format services. Assigning it to
            // ManifestManage.Instence replaces any token an earlier session had set there.
            query._cancellation = new CancellationTokenSource();
            ManifestManage.Instence.CancellationToken = query._cancellation;

            query.BackupType = BackupTool.GetBackupType(backupPath);

            // An unknown backup type stops the work before any folder is copied.
            if (query.BackupType == BackupEnum.UnKnown) return "";

            // Only encrypted backups that are not full backups are unlocked into a copy. Every
            // other backup is queried in place, so QueryBackupPath equals the source path, and
            // StopQuery relies on that equality to leave the user's own folder alone.
            if (query.BackupType != BackupEnum.Fully && isEncrypted)
            {
                // The whole backup folder is copied so that decrypted files are written only into
                // the cache copy and the original stays unchanged.
                query.QueryBackupPath = CreateBackupUnlockPath(backupPath);
                if (query.QueryBackupPath.IsNullOrEmpty())
                {
                    Trace.TraceInformation("creake unlock backup failed");
                    return "";
                }

                // A null callback makes the ?. expression null, and null != true, so the method
                // returns "" just as it does for a rejected password.
                if (inputPasswordCallack?.Invoke(password =>
                {
                    var checkResult = false;
                    if (!password.IsNullOrEmpty())
                    {
                        // isLowBackup is false here, so the check always uses DecriptionAbove4.
                        // The decryptor is created on the first attempt and reused by later
                        // attempts on the same model.
                        checkResult = CheckBackupPassword(query, password, backupPath, false);
                        if (checkResult == true)
                        {
                            // Manifest.db is decrypted when it exists; otherwise the pair falls
                            // back to Manifest.mbdb in both folders.
                            var srcFile = Path.Combine(backupPath, "Manifest.db");
                            var destFile = Path.Combine(query.QueryBackupPath, "Manifest.db");
                            if (!File.Exists(srcFile))
                            {
                                srcFile = Path.Combine(backupPath, "Manifest.mbdb");
                                destFile = Path.Combine(query.QueryBackupPath, "Manifest.mbdb");
                            }
                            query._decription.DecryptManifestDB(srcFile, destFile);
                            // For Product Version major 9 and above, success also requires the
                            // decrypted manifest to exist in the copy. For example, "12.4" gives
                            // Major 12, so destFile must be present, while "8.1" gives Major 8 and
                            // the verified password alone is enough.
                            checkResult = version.Major >= 9 ? File.Exists(destFile) : true;
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("password Is NUll");
                    }
                    return checkResult;
                }) != true)
                {
                    FolderTool.DeleteFolder(query.QueryBackupPath);
                    return "";
                }
            }
            else
                query.QueryBackupPath = backupPath;

            // Backups in the partial format skip the folder check and the extractor; their source
            // is unpacked on the first query in QueryCustomBackupData.
            if (query.BackupType != BackupEnum.Customizable)
            {
                if (!backupPath.IsExistsFolder())
                {
                    Trace.TraceInformation("backupPath Is Not Exist.");
                    return "";
                }

                // The extractor reads from QueryBackupPath, which is the decrypted copy when the
                // backup is encrypted. It calls back into the model to decrypt single files,
                // either by file name or by manifest entry.
                query.ExtractServices = new iOSBackupDataExtractor(query.QueryBackupPath, backupPath,
                    fileName => query.BackupData_EventDescryptFileByFileName(fileName), file => query.BackupData_EventDescryptFileByMBFile(file),
                    query._cancellation);
                query.IsEncrypted = isEncrypted;

                query.Version = version;
            }
            // The source path is recorded for every backup type; the media scan, the manifest swap
            // and the unpacking of partial backups all read it.
            query.SouceBackupPath = backupPath;

            // Each call creates a fresh GUID, so opening the same backup twice gives two
            // independent sessions, each with its own copy and cancellation source.
            var queryKey = Guid.NewGuid().ToString();
            query.QueryKey = queryKey;

            lock (this._lockWaitList)
            {
                this._waitList.AddValue(queryKey, query);
            }
            return queryKey;
        }

        /// <summary>
        /// manifest加密
        /// </summary>
        /// <param name="backupUnlockKey"></param>
        public void EncryptManifestToReal(string backupUnlockKey)
        {
            // Looks up the session that GetQueryKey registered. The "as" cast gives null unless
            // the session holds a DecriptionAbove4, and the resulting exception is caught and
            // logged below.
            QueryDataModel queryModel;
            lock (this._lockWaitList)
            {
                queryModel = this._waitList.GetValue<QueryDataModel>(backupUnlockKey);
            }
            if (queryModel != null)
            {
                // Trims the decrypted manifest inside the query copy before it is re-encrypted. It
                // removes rows with flags = 1 whose domain is an app domain other than the Notes
                // group and Safari domains, and HomeDomain preference files whose paths contain
                // neither "remind" nor the mobiletimerd plist name.
                ManifestManage.Instence.DeleteDomains(queryModel.QueryBackupPath, "((domain like '%AppDomain%' and domain != 'AppDomainGroup-group.com.apple.notes' and domain != 'AppDomain-com.apple.mobilesafari') or (domain like 'HomeDomain' and relativePath Like 'Library/Preferences/%' and relativePath not like '%remind%' and relativePath not like '%com.apple.mobiletimerd.plist%' )) AND flags = 1");

                // The original encrypted manifest is renamed to Manifest-1.db so
                // RestoreManifestToOriginal can put it back. The trimmed copy is then encrypted
                // into the freed name, and if no file appears there the rename is undone so the
                // backup still has a manifest.
                var srcFile = Path.Combine(queryModel.SouceBackupPath, "Manifest.db");
                var destFile = Path.Combine(queryModel.SouceBackupPath, "Manifest-1.db");
                var moved = false;
                try
                {
                    if (File.Exists(srcFile))
                    {
                        File.Move(srcFile, destFile);
                        moved = true;
                    }
                    (queryModel._decription as DecriptionAbove4).EncryptManifestDB(Path.Combine(queryModel.QueryBackupPath, "Manifest.db"), srcFile);
                    if (!File.Exists(srcFile)) File.Move(destFile, srcFile);
                }
                catch (Exception e)
                {
                    Trace.TraceWarning($"Encrypt Manifest :{e.ToString()}");
                    if (moved)
                    {
                        try
                        {
                            if (File.Exists(srcFile)) File.Delete(srcFile);
                            File.Move(destFile, srcFile);
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceWarning($"Encrypt Manifest :{ex.ToString()}");
                        }
                    }

                }

            }

        }
        /// <summary>
        /// 恢复Manifest
        /// </summary>
        /// <param name="backupUnlockKey"></param>
        public void RestoreManifestToOriginal(string backupUnlockKey)
        {
            // Undoes EncryptManifestToReal. The saved Manifest-1.db is moved back only when it
            // exists and the current Manifest.db was deleted; otherwise both files stay as they
            // are, and IO errors are logged.
            QueryDataModel queryModel;
            lock (this._lockWaitList)
            {
                queryModel = this._waitList.GetValue<QueryDataModel>(backupUnlockKey);
            }

            if (queryModel != null)
            {
                var srcFile = Path.Combine(queryModel.SouceBackupPath, "Manifest.db");
                var destFile = Path.Combine(queryModel.SouceBackupPath, "Manifest-1.db");
                try
                {
                    if (File.Exists(destFile) && FileTool.DeleteFile(srcFile))
                    {
                        File.Move(destFile, srcFile);
                        Trace.TraceInformation("Restore Manifest Success");
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceWarning($"Restore Manifest :{e.ToString()}");
                }
            }

        }
        #endregion


        #region util methods

        /// <summary>
        /// Returns 5.0.0 when the path is a file, when Info.plist is missing, when reading it
        /// throws, or when "Product Version" is missing or does not parse. Otherwise that string
        /// is parsed, so "14.2" gives Major 14.
        /// </summary>
        private Version GetBackupVersion(string backupPath)
        {
            var v = new Version(5, 0, 0);//backup is not exists or Product Version is null.
            if (backupPath.IsExistsFile()) return v;

            var infoPath = Path.Combine(backupPath, "Info.plist");
            if (File.Exists(infoPath))
            {
                try
                {
                    Version parsed;
                    if (Version.TryParse((PListReadWrite.readPlist(infoPath) as Dictionary<string, object>)
                        .GetValue<string>("Product Version"), out parsed)) v = parsed;
                }
                catch (Exception e)
                {
                    Trace.TraceError("get " + backupPath + " version failed: " + e.Message);
                }
            }
            else
                Trace.TraceInformation("<" + infoPath + "> is not exists");

            return v;
        }

        /// <summary>
        /// Reads the IsEncrypted flag from Manifest.plist. A file path, a missing plist or a read
        /// error all give false, so such backups are treated as unencrypted.
        /// </summary>
        private bool CheckBackupIsEncrypted(string backupPath)
        {
            var result = false;
            if (backupPath.IsExistsFile()) return result;

            var mPath = Path.Combine(backupPath, "Manifest.plist");
            if (File.Exists(mPath))
            {
                try
                {
                    result = (PListReadWrite.readPlist(mPath) as Dictionary<string, object>)
                        .GetValue<bool>("IsEncrypted");
                }
                catch (Exception e)
                {
                    Trace.TraceWarning("check " + backupPath + " is encrypted failed: " + e.Message);
                }
            }
            else
                Trace.TraceWarning("<" + mPath + "> is not exists");

            return result;
        }

        /// <summary>
        /// Picks a unique folder under the application cache named by a lowercase GUID without
        /// dashes and copies the whole backup there. A failed copy is logged by the callback and
        /// returns "", which GetQueryKey treats as an unlock failure.
        /// </summary>
        private string CreateBackupUnlockPath(string oldPath)
        {
            var path = Path.Combine(ApplicationTool.GetApplicationCachePath(),
                  Guid.NewGuid().ToString("N").ToLower());

            path = FolderTool.GetAvailablePath(path, true);
            if (!FolderTool.CopyFolder(oldPath, path, true, e =>
            {
                Trace.TraceInformation("create unlock path failed: " + e.exception.Message);
            }))
                path = "";

            return path;
        }
        /// <summary>
        /// Creates the decryptor only once per model and keeps it, because the extractor's per-file
        /// decrypt callbacks and EncryptManifestToReal need the same instance that verified the
        /// password.
        /// </summary>
        private bool CheckBackupPassword(QueryDataModel queryData, string password, string backupPath, bool isLowBackup)
        {
            if (queryData._decription == null)
            {
                if (!isLowBackup)
                    queryData._decription = new DecriptionAbove4(backupPath);
#if MISSING_CORE_DECRIPTION_BELOW4
                // calriVio.BackupDecryption holds DecriptionBelow4 only over the interactive models' records, not as a
                // decryptor of this query's records; GetQueryKey never asks for it.
                else
                    queryData._decription = new DecriptionBelow4(backupPath);
#endif
            }
            return queryData._decription.VerifyPassword(password);
        }
        #endregion

        #region method query

        /// <summary>
        /// Keeps only the items of type T and drops the rest; a null result stays null.
        /// </summary>
        public List<T> QueryData<T>(string queryKey, MenuItemCategory itemCategory)
        {
            return this.QueryData(queryKey, itemCategory)?.OfType<T>().ToList();
        }

        /// <summary>
        /// 查询备份数据
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="itemCategory"></param>
        /// <returns></returns>
        public List<object> QueryData(string queryKey, MenuItemCategory itemCategory)
        {
            // Returns null for an empty or unknown key, and for an extractor-based query that
            // throws (the error is logged). Calls for the partial format are not wrapped in try.
            if (queryKey.IsNullOrEmpty()) return null;

            List<object> result = null;
            QueryDataModel queryModel = null;
            lock (this._lockWaitList)
            {
                // Only the lookup is done under the registry lock. The query itself runs outside
                // it, so different sessions never block each other, and per-model locks guard the
                // shared caches.
                queryModel = this._waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null) return null;

            if (queryModel.BackupType == BackupEnum.Customizable)
                return QueryCustomBackupData(queryModel, itemCategory);

            try
            {
                result = QueryiOSBackup(queryModel, itemCategory);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning(string.Format("query data of <{0}> failed: {1}", itemCategory, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// query data  查询数据的索引是否存在存在
        /// </summary>
        /// <param name="queryKey">查询数据的索引(GetQueryKey返回的值)</param>
        /// <returns></returns>
        public bool IsQueryModelExist(string queryKey)
        {
            // Dictionary.ContainsKey throws ArgumentNullException for a null key.
            lock (this._lockWaitList)
            {
                return this._waitList.ContainsKey(queryKey);
            }
        }

        /// <summary>
        /// 查询ios备份
        /// </summary>
        /// <param name="queryModel"></param>
        /// <param name="queryType"></param>
        /// <returns></returns>
        private List<object> QueryiOSBackup(QueryDataModel queryModel, MenuItemCategory queryType)
        {
            // Each case asks the extractor service for its category, converts the raw models to
            // universal records and boxes them. If a service is missing, ?. passes null to the
            // converter, and a null conversion leaves result null.
            var result = new List<object>();
            switch (queryType)
            {
                case MenuItemCategory.SMS:
                    var smsResult = queryModel.ExtractServices.Message?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalMessage, SMSChatModel>(smsResult, TransferDataType.iOSBackup, DataCategory.SMS)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Contacts:
                    var contactResult = queryModel.ExtractServices.Contact?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalContact, ContactDALModel>(contactResult, TransferDataType.iOSBackup, DataCategory.Contacts)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Bookmarks:
                    var bookmarkResult = queryModel.ExtractServices.BookMark?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalBookmark, BookmarkModel>(bookmarkResult, TransferDataType.iOSBackup, DataCategory.Bookmarks)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Calendar:
                    var calendarResult = queryModel.ExtractServices.Calendar?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalCalendar, CalendarModel>(calendarResult, TransferDataType.iOSBackup, DataCategory.Calendar)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Reminders:
                    var reminderResult = queryModel.ExtractServices.Reminder?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalCalendar, CalendarModel>(reminderResult, TransferDataType.iOSBackup, DataCategory.Reminders)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Notes:
                    var noteResult = queryModel.ExtractServices.Note?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalNoteGroup, NoteFolderModel>(noteResult, TransferDataType.iOSBackup, DataCategory.Notes)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.SafariHistory:
                    var safariHistoryResult = queryModel.ExtractServices.SafariHistory?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalSafariHistory, SafariHistoryModel>(safariHistoryResult, TransferDataType.iOSBackup, DataCategory.SafariHistory)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.CallsHistory:
                    var callHistoryResult = queryModel.ExtractServices.CallHistory?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalCallHistory, CallHistoryModel>(callHistoryResult, TransferDataType.iOSBackup, DataCategory.CallHistory)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.VoiceMail:
                    var mailResult = queryModel.ExtractServices.VoiceMail?.QueryDataBaseData();
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalVoiceMail, VoiceMailModel>(mailResult, TransferDataType.iOSBackup, DataCategory.VoiceMail)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Photos:
                    List<PhotoAlbumModel> res;
                    // The album list is read once per model and cached under _lockReadPhoto, so
                    // Photos and Videos share one read of the photo library and concurrent callers
                    // wait for it.
                    lock (queryModel._lockReadPhoto)
                    {
                        if (queryModel._photoAlbum == null)
                            queryModel._photoAlbum = queryModel.ExtractServices.Photo?.QueryAlbums(queryModel.PhotoLibraryPath);
                        res = queryModel._photoAlbum;
                    }
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalPhotoAlbum, PhotoAlbumModel>(res, TransferDataType.iOSBackup, DataCategory.Photos)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Videos:
                    var photoModels = new List<PhotoModel>();
                    lock (queryModel._lockReadPhoto)
                    {
                        if (queryModel._photoAlbum == null)
                            queryModel._photoAlbum = queryModel.ExtractServices.Photo?.QueryAlbums(queryModel.PhotoLibraryPath);
                        // Videos are collected across all albums. For example, albums holding 3
                        // and 2 items with IsVideo give 5 PhotoModels to convert.
                        queryModel._photoAlbum?.ForEach(p =>
                        {
                            photoModels.AddRange(p.PhotoList.FindAll(q => q.IsVideo));
                        });
                    }
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalPhotoAlbum, PhotoModel>(photoModels, TransferDataType.iOSBackup, DataCategory.Photos)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Books:
                    // Only backups of the iTunes type read books through the book service; every
                    // other backup takes books from the media folder scan.
                    if (queryModel.BackupType != BackupEnum.iTunes)
                    {
                        result = QueryFullBackupMedia(queryModel, queryType);
                        break;
                    }
                    var bookResult = queryModel.ExtractServices.Book?.GetiBookModels("");
                    result = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversaliBook, iBookModel>(bookResult, TransferDataType.iOSBackup, DataCategory.VoiceMail)?.OfType<object>().ToList();
                    break;
                case MenuItemCategory.Music:
                case MenuItemCategory.Ringtones:
                case MenuItemCategory.Videos_MovieVideo:
                case MenuItemCategory.Podcasts:
                case MenuItemCategory.Audiobooks:
                case MenuItemCategory.VoiceMemos:
                    // These categories are served only from the files stored in the source
                    // backup's media folder.
                    result = QueryFullBackupMedia(queryModel, queryType);
                    break;
                default:
                    Trace.TraceWarning($"the category <{queryType}> of backup is not support to query");
                    break;
            }
            // For grouped results the log counts the inner items: photos across albums, messages
            // across chats, and entries across call histories. All other categories log the
            // top-level count, or 0 when the result is null.
            if (queryType == MenuItemCategory.Photos)
            {
                var phoales = result?.OfType<UniversalPhotoAlbum>();
                if (phoales != null) Trace.TraceInformation($"Item_{queryType} count:{phoales.Sum(i => i.Photos.Count)}");
            }
            else if (queryType == MenuItemCategory.SMS)
            {
                var phoales = result?.OfType<UniversalMessage>();
                if (phoales != null) Trace.TraceInformation($"Item_{queryType} count:{phoales.Sum(i => i.MessageCount)}");
            }
            else if (queryType == MenuItemCategory.CallsHistory)
            {
                var phoales = result?.OfType<UniversalCallHistory>();
                if (phoales != null) Trace.TraceInformation($"Item_{queryType} count:{phoales.Sum(i => i.History.Count)}");
            }
            else
            {
                Trace.TraceInformation($"Item_{queryType} count:{result?.Count ?? 0}");
            }
            return result;
        }

        private List<object> QueryCustomBackupData(QueryDataModel dataModel, MenuItemCategory category)
        {
            var b = false;
            // Unpacks the source package once per model under _lockSignleBackup. The target is a
            // cache folder named after the source file name without its extension, and an existing
            // QueryBackupPath folder is reused as is.
            lock (dataModel._lockSignleBackup)
            {
                if (!dataModel.QueryBackupPath.IsExistsFolder())
                {
                    var des = Path.Combine(ApplicationTool.GetApplicationCachePath(), Path.GetFileNameWithoutExtension(dataModel.SouceBackupPath));
                    Directory.CreateDirectory(des);
                    var tool = new FolderToPackTool();
                    tool.Extration(dataModel.SouceBackupPath, des);
                    if (des.IsExistsFolder())
                    {
                        // Pointing QueryBackupPath at the unpacked folder makes it differ from the
                        // source, so StopQuery deletes it later.
                        dataModel.QueryBackupPath = des;
                        b = true;
                    }
                }
                else
                {
                    b = true;
                }
            }

            if (!b)
            {
                Trace.TraceInformation($"query custom backup of <{category}> failed: <{dataModel.QueryBackupPath}> is not exists");
                return null;
            }

            // The service is chosen by category; null means this category cannot be read from the
            // partial format.
            var service = new BackupSignleCategory("").GetSignleService(category);
            if (service == null)
            {
                Trace.TraceInformation($"get <{category}>'s query signle service is null");
                return null;
            }

            return service.Query(category, dataModel.QueryBackupPath, dataModel._cancellation);
        }

        /// <summary>
        /// 查询全备份中音频、视频、电影
        /// </summary>
        /// <param name="dataModel"></param>
        /// <param name="queryType"></param>
        /// <returns></returns>
        private List<object> QueryFullBackupMedia(QueryDataModel dataModel, MenuItemCategory queryType)
        {
            var result = new List<object>();
            // Builds the _media cache once per model under _lockMediaBackup. An empty result
            // leaves the cache empty, so the folder is scanned again on the next call.
            lock (dataModel._lockMediaBackup)
            {
                if (dataModel._media.Count == 0)
                {
                    var path = Path.Combine(dataModel.SouceBackupPath, BackupMedia._mediaFolderName);
                    if (path.IsExistsFolder())
                    {
                        foreach (var fPath in Directory.GetDirectories(path))
                        {
                            int iMediaType;
                            // Only subfolders with integer names are read, and each name is cast
                            // to MediaType. A folder named "abc", an empty folder, or a type that
                            // maps to NOSelect is skipped.
                            if (Int32.TryParse(Path.GetFileName(fPath), out iMediaType))
                            {
                                var dataPaths = Directory.GetFiles(fPath);
                                if (dataPaths.Length == 0) continue;
                                var type = MatchMenuItemCategory((MediaType)iMediaType);
                                if (type == MenuItemCategory.NOSelect) continue;
                                var media = DataConvertAdapter.GetInstance().ConvertDataToUniversal<UniversalMusic, object>(dataPaths.OfType<object>().ToList(), TransferDataType.iOSDevice, DataCategory.Media);
                                if (media == null) continue;
                                // Removes only the first converted item whose path has a plist
                                // extension. When there is none, FirstOrDefault gives null and
                                // Remove finds nothing to take out.
                                media.Remove(media.FirstOrDefault(i => Path.GetExtension(i.Path).ToLower().Contains("plist")));
                                media.ForEach(p => p.FileType = MatchUniversalFileType((MediaType)iMediaType));
                                // Several MediaType folders can map to one category, for example
                                // Audio and MusicVideo both map to Music, so their items are
                                // appended to the same list.
                                if (dataModel._media.ContainsKey(type))
                                    dataModel._media[type].AddRange(media);
                                else
                                    dataModel._media.Add(type, media);
                            }
                        }
                    }
                }

                if (dataModel._media.ContainsKey(queryType))
                    result.AddRange(dataModel._media[queryType]);
            }
            return result;
        }

        /// <summary>
        /// Any MediaType not listed returns NOSelect, which the media scan skips.
        /// </summary>
        public MenuItemCategory MatchMenuItemCategory(MediaType type)
        {
            var itemType = MenuItemCategory.NOSelect;
            switch (type)
            {
                case MediaType.AudioVideo: case MediaType.Audio:
                    itemType = MenuItemCategory.Music; break;
                case MediaType.Video: case MediaType.TVShow: case MediaType.MusicVideoTVShow:
                case MediaType.HomeVideo: case MediaType.iTunesUVideo:
                    itemType = MenuItemCategory.Videos_MovieVideo;
                    break;
                case MediaType.Podcast: case MediaType.VideoPodcast:
                    itemType = MenuItemCategory.Podcasts; break;
                case MediaType.MusicVideo: case MediaType.iTunesU: case MediaType.iTunesUAudio:
                    itemType = MenuItemCategory.Music; break;
                case MediaType.Ringtone:
                    itemType = MenuItemCategory.Ringtones; break;
                case MediaType.EPUB: case MediaType.PDF:
                    itemType = MenuItemCategory.Books; break;
                case MediaType.Audiobook:
                    itemType = MenuItemCategory.Audiobooks; break;
                case MediaType.VoiceMemo:
                    itemType = MenuItemCategory.VoiceMemos; break;
                case MediaType.Photo:
                    itemType = MenuItemCategory.Photos; break;
                case MediaType.PhotoVideo:
                    itemType = MenuItemCategory.Videos; break;
            }
            return itemType;
        }

        /// <summary>
        /// Any type not listed, such as PhotoVideo, falls back to Audio.
        /// </summary>
        public UniversalFileType MatchUniversalFileType(MediaType type)
        {
            var itemType = UniversalFileType.Audio;
            switch (type)
            {
                case MediaType.AudioVideo: case MediaType.Audio: case MediaType.MusicVideo:
                case MediaType.iTunesU: case MediaType.iTunesUAudio:
                    itemType = UniversalFileType.Audio; break;
                case MediaType.Video: case MediaType.TVShow: case MediaType.MusicVideoTVShow:
                case MediaType.HomeVideo: case MediaType.iTunesUVideo:
                    itemType = UniversalFileType.Video;
                    break;
                case MediaType.Podcast: case MediaType.VideoPodcast:
                    itemType = UniversalFileType.Podcast; break;
                case MediaType.Ringtone:
                    itemType = UniversalFileType.Ringtone; break;
                case MediaType.EPUB: case MediaType.PDF:
                    itemType = UniversalFileType.EBook; break;
                case MediaType.Audiobook:
                    itemType = UniversalFileType.Audiobook; break;
                case MediaType.VoiceMemo:
                    itemType = UniversalFileType.VoiceMemo; break;
                case MediaType.Photo:
                    itemType = UniversalFileType.Photo; break;
            }

            return itemType;
        }

        /// <summary>
        /// 停止查询
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="isDeleteFolder"></param>
        public void StopQuery(string queryKey, bool isDeleteFolder = true)
        {
            // Cancels the session's token and removes its key even if no model was found. The
            // working folder is deleted only when it differs from the source path, so a backup
            // that was queried in place is never deleted; passing false keeps the unlocked copy.
            if (queryKey.IsNullOrEmpty()) return;
            lock (this._lockWaitList)
            {
                var model = this._waitList.GetValue<QueryDataModel>(queryKey);
                if (model != null)
                {
                    model._cancellation.Cancel();
                    if (model.SouceBackupPath == model.QueryBackupPath) isDeleteFolder = false;
                    if (isDeleteFolder)
                        FolderTool.DeleteFolder(model.QueryBackupPath);
                }
                this._waitList.RemoveKey(queryKey);
            }
        }

        /// <summary>
        /// Returns the session's decryptor, which stays null unless a password was checked for that
        /// session.
        /// </summary>
        public object GetDescryption(string queryKey)
        {
            lock (this._lockWaitList)
            {
                var value = this._waitList.GetValue<QueryDataModel>(queryKey);
                return value?._decription;
            }
        }

        /// <summary>
        /// Returns the path the user supplied, as opposed to the working copy that GetBackupPath
        /// returns.
        /// </summary>
        public string GetRealBackupPath(string queryKey)
        {
            lock (this._lockWaitList)
            {
                var value = this._waitList.GetValue<QueryDataModel>(queryKey);
                return value?.SouceBackupPath;
            }
        }

        /// <summary>
        /// Returns the folder the queries actually read: the decrypted copy, the unpacked folder,
        /// or the source itself.
        /// </summary>
        public string GetBackupPath(string queryKey)
        {
            lock (this._lockWaitList)
            {
                var value = this._waitList.GetValue<QueryDataModel>(queryKey);
                return value?.QueryBackupPath;
            }
        }
        #endregion
    }
}
