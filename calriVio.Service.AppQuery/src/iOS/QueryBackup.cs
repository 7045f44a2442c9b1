#define TRACE
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.AppStore;
using calriVio.Service.iTunesBackup;
using calriVio.Service.iTunesBackup.BackupDecryption;
using calriVio.Service.iTunesBackup.DataExtract;
using calriVio.Service.iTunesBackup.DataExtract.BackupRecord;
using calriVio.Utilities;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using calriVio.Service.AppQuery.Models;
using calriVio.Utilities.Backup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppTrans.Interactive.Enums.Backup;
using calriVio.Service.AppTransPackage;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Plist;
using CommonServiceLocator;
using calriVio.Interactive.Models.SocialModel;
#if MISSING_READERS
using calriVio.Core.Backup.Model.AppDataModel;
#endif
using calriVio.DB.WhatsApp.Model;
using calriVio.DB.Viber.Model;
using calriVio.Utilities.Extensions;
using Trace = System.Diagnostics.Trace;
using BackupType = PhoneTrans.Enums.Backup.BackupEnum;
using SocialCallTypeEnum = AppTrans.Interactive.Enums.SocialApp.CallEnum;

namespace calriVio.Service.AppQuery.iOS
{
    /// <summary>
    /// Class QueryBackup.用来查询备份里面的数据
    /// 
    /// 
    /// 调用顺序
    /// 1、var queryKey = GetQueryKey(mainPath) 获取数据查询key
    /// 2、var appsData = QueryAppData(queryKey) 查询所有APP的详细信息
    /// </summary>
    public class QueryBackup
    {
        /// <summary>
        /// Single shared instance, created on first access of Instance and kept for the life of the
        /// process. Each query key handed out by GetQueryKey maps to one QueryDataModel in
        /// _waitList until StopQuery removes it.
        /// </summary>
        private static QueryBackup _queryTool;

        private static object _lockInit = new object();

        /// <summary>
        /// The outer null check skips the lock once the instance exists. The inner check makes sure
        /// that when two threads race on first access, only the first one to take the lock creates
        /// the instance.
        /// </summary>
        public static QueryBackup Instance
        {
            get
            {
                if (_queryTool == null)
                {
                    lock (_lockInit)
                    {
                        if (_queryTool == null)
                        {
                            _queryTool = new QueryBackup();
                        }
                    }
                }
                return _queryTool;

            }
        }

        /// <summary>
        /// The _wait list
        /// 需要查询的备份等待列表
        /// </summary>
        private Dictionary<string, object> _waitList = new Dictionary<string, object>();

        /// <summary>
        /// The _lock wait list
        /// </summary>
        private object _lockWaitList = new object();

        #region Functions

        /// <summary>
        /// 获取查询key
        /// 本函数会先复制备份到一个临时目录（先记功功能暂定）
        ///     之后会对这个临时目录的备份进行查询
        /// </summary>
        /// <param name="backupPath">备份路径，如果加密也可以</param>
        /// <returns>System.String.</returns>
        public string GetQueryKey(string backupPath)
        {
            // An empty password fails the verifier below. So for an encrypted backup, this
            // overload returns "".
            return GetQueryKey(backupPath, "");
        }

        /// <summary>
        /// 获取查询key
        /// 本函数会先复制备份到一个临时目录（先记功功能暂定）
        ///     之后会对这个临时目录的备份进行查询
        /// </summary>
        /// <param name="backupPath">备份的路径，如果有加密可以用这个版本获取</param>
        /// <param name="password">密码</param>
        /// <returns>System.String.</returns>
        public string GetQueryKey(string backupPath, string password)
        {
            if (backupPath.IsNullOrEmpty())
            {
                Trace.TraceWarning("Backup path is null.");
                return "";
            }
            // Wraps the fixed password into the callback form: the verifier is invoked once and
            // its answer is returned. isOriginaliTunes is true here, so QueryAppData will look
            // every app up in the store.
            return GetQueryKey(backupPath, GetBackupVersion(backupPath), (callback) => callback.Invoke(password), true);
        }
        /// <summary>
        /// 获取查询key
        /// 本函数会先复制备份到一个临时目录（先记功功能暂定）
        ///     之后会对这个临时目录的备份进行查询
        /// </summary>
        /// <param name="backupPath">备份路径，如果加密也可以</param>
        /// <param name="inputPasswordCallack">返回加密密码的回调函数</param>
        /// <returns>System.String.</returns>
        public string GetQueryKey(string backupPath, Func<Func<string, bool>, bool> inputPasswordCallack)
        {
            if (backupPath.IsNullOrEmpty())
            {
                return "";
            }
            // isOriginaliTunes is false here, so SearchFromAppStore skips the store lookup and
            // apps carry only bundle id, size and AppStoreID.
            return GetQueryKey(backupPath, GetBackupVersion(backupPath), inputPasswordCallack,false);
        }

        public string GetQueryKey(string backupPath, Func<Func<string, bool>, bool> inputPasswordCallack,bool isOriginaliTunes)
        {
            if (backupPath.IsNullOrEmpty())
            {
                return "";
            }
            return GetQueryKey(backupPath, GetBackupVersion(backupPath), inputPasswordCallack,isOriginaliTunes);
        }
        /// <summary>
        /// 获取查询key
        /// 本函数会先复制备份到一个临时目录（先记功功能暂定）
        ///     之后会对这个临时目录的备份进行查询
        /// </summary>
        /// <param name="backupPath">备份路径，如果加备份可以不用解过，密码可以为空</param>
        /// <param name="inputPasswordCallack">返回解密密码的回调函数</param>
        /// <param name="isOriginaliTunes">是否原始的iTunes，omino申请的iTunesBackUp路径会不一样</param>
        /// <returns></returns>
        public string GetQueryKey(string backupPath, System.Version version, Func<Func<string, bool>, bool> inputPasswordCallack,bool isOriginaliTunes)
        {
            if (backupPath.IsNullOrEmpty())
            {
                return "";
            }
            // The encryption flag comes from Manifest.plist "IsEncrypted". It is false when the
            // path is a file, or when the plist is missing or unreadable.
            return GetQueryKey(backupPath, version, CheckBackupIsEncrypted(backupPath), inputPasswordCallack,isOriginaliTunes);
        }
        /// <summary>
        /// 获取查询key
        /// 本函数会先复制备份到一个临时目录（先记功功能暂定）
        ///     之后会对这个临时目录的备份进行查询
        /// </summary>
        /// <param name="backupPath">备份路径，如果加备份可以不用解过，密码可以为空</param>
        /// <param name="isEncrypted">是否加密 </param>
        /// <param name="inputPasswordCallack">返回解密密码的回调函数</param>
        /// <param name="isOriginaliTunes">是否原始的iTunes，omino申请的iTunesBackUp路径会不一样</param>
        /// <returns></returns>
        public string GetQueryKey(string backupPath, System.Version version, bool isEncrypted, Func<Func<string, bool>, bool> inputPasswordCallack, bool isOriginaliTunes)
        {
            // Returns a new GUID key once the backup is registered, or "" on any failure; nothing
            // is registered on failure. Only after the key is returned can the other query methods
            // be used.
            if (backupPath.IsNullOrEmpty())
            {
                return "";
            }
            QueryDataModel query = new QueryDataModel();
            query._cancellation = new System.Threading.CancellationTokenSource();
            // ManifestManage is a shared instance, so every new key replaces the token it uses.
            // Cancelling an older query no longer reaches ManifestManage.
            ManifestManage.Instence.CancellationToken = query._cancellation;
            query.BackupType = BackupTool.GetBackupType(backupPath);
            query.IsOriginaliTunes = isOriginaliTunes;
            if (query.BackupType == BackupType.Unknown)
            {
                return "";
            }
            // Only encrypted backups are copied, an iTunes backup among them (the iTunes restore
            // needs its decrypted manifest and its password). The decrypted Manifest.db is
            // written into the copy, so the source backup keeps its encrypted manifest.
            if (isEncrypted)
            {
                query.QueryBackupPath = CreateBackupUnlockPath(backupPath);
                if (query.QueryBackupPath.IsNullOrEmpty())
                {
                    Trace.TraceInformation("creake unlock backup failed");
                    return "";
                }
                // inputPasswordCallack 不为空就代表需要弹出输入密码
                if (inputPasswordCallack?.Invoke((password)=> {
                    //解密manifest.db
                    bool result = false;
                    // An empty password is rejected without creating a decryptor.
                    if (!password.IsNullOrEmpty())
                    {
                        // isLowBackup is false, so the decryptor kept on the query is always
                        // DecriptionAbove4. ModifyManifest's cast depends on this.
                        result = CheckBackupPassword(query, password, backupPath,false);
                        if (result)
                        {
                            var sourceManifestPath = Path.Combine(backupPath, "Manifest.db");
                            var destManifestPath = Path.Combine(query.QueryBackupPath, "Manifest.db");
                            // Replaces the copied, still encrypted Manifest.db with the decrypted
                            // one. All later manifest reads and edits work on QueryBackupPath.
                            query._decription.DecryptManifestDB(sourceManifestPath, destManifestPath);
                            // From major version 9 up, success also needs the decrypted file to
                            // exist. Below that, the password check alone decides. Backups without
                            // a readable Info.plist count as 5.0.0 and skip this check.
                            if (version.Major >= 9)
                            {
                                result = File.Exists(destManifestPath);
                            }
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("password Is NUll");
                    }
                    return result;
                }) != true)
                {
                    FolderTool.DeleteFolder(query.QueryBackupPath);
                    return "";
                }
             }
            else
            {
                // Queried in place. Because source and query paths are then equal, StopQuery will
                // not delete this folder.
                query.QueryBackupPath = backupPath;
            }

            // AppTrans backups get no extractor, encryption flag or version here.
            // GetSocialDetailList builds their extractor when it is needed.
            if (query.BackupType != BackupType.AppTrans)
            {
                // Checks the source path, not the unlock copy.
                if (!backupPath.IsExistsFolder())
                {
                    Trace.TraceInformation("backupPath Is Not Exist.");
                    return "";
                }
                query.ExtractServices = new iOSBackupDataExtractor(query.QueryBackupPath, backupPath, query.BackupData_EventDescryptFileByFileName, query.BackupData_EventDescryptFileByMBFile,query._cancellation);
                query.IsEncrypted = isEncrypted;
                query.Version = version;
            }
            query.SouceBackupPath = backupPath;
            var currentKey = Guid.NewGuid().ToString();
            query.QueryKey = currentKey;
            lock (_lockWaitList)
            {
                _waitList.AddValue<QueryDataModel>(currentKey, query);
            }
            return currentKey;
        }

        /// <summary>
        /// Order matters: Info.plist is renamed to InfoNew.plist, Manifest.db is saved as
        /// Manifest-1.db, domains are deleted from the working copy, then the result is encrypted
        /// or copied over the source Manifest.db. RollBackManifest relies on these exact file
        /// names. The return value is true when either the database step or the plist step
        /// completes.
        /// </summary>
        public bool ModifyManifest(string backupUnlockKey, string sqlStr, List<string> appDomains)
        {
            bool result = false;
            QueryDataModel queryData = null;
            lock (_lockWaitList)
            {
                queryData = _waitList.GetValue<QueryDataModel>(backupUnlockKey);
            }
            if (queryData != null)
            {
                var infoPath = Path.Combine(queryData.SouceBackupPath, "Info.plist");
                var newInfoPath = Path.Combine(queryData.SouceBackupPath, "InfoNew.plist");
                var manifestDbPath = Path.Combine(queryData.SouceBackupPath, "Manifest.db");
                var copydbPath = Path.Combine(queryData.SouceBackupPath, "Manifest-1.db");
                try
                {
                    //修改Manifest.db
                    if (File.Exists(infoPath))
                    {
                        // File.Move throws if InfoNew.plist already exists. The catch below then
                        // skips the whole database step, and result stays false.
                        File.Move(infoPath, newInfoPath);
                    }
                    // The saved copy is overwritten on every call. After two calls, a rollback
                    // restores only the state from before the second call.
                    File.Copy(manifestDbPath, copydbPath,true);
                    // The SQL runs against the working copy at QueryBackupPath, which for
                    // encrypted backups is the decrypted cache copy.
                    ManifestManage.Instence.DeleteDomains(queryData.QueryBackupPath, sqlStr);
                    // The cast holds because the GetQueryKey path only ever creates
                    // DecriptionAbove4.
                    if (queryData.IsEncrypted)
                    {
                        (queryData._decription as DecriptionAbove4).EncryptManifestDB(Path.Combine(queryData.QueryBackupPath, "Manifest.db"), manifestDbPath);
                    }
                    else if (queryData.QueryBackupPath != queryData.SouceBackupPath)
                    {
                        File.Copy(Path.Combine(queryData.QueryBackupPath, "Manifest.db"), manifestDbPath, true);
                    }
                    result = true;
                   
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning(string.Format("Encrypt Manifest :{0}", ex));
                }

                // The plist step runs only for a non-empty domain list. DeletePlists edits the
                // source folder directly, after Manifest.plist has been saved as Manifest-1.plist.
                if (appDomains != null && appDomains.Any())
                {
                    //修改Manifest.plist
                    var manifestPlistPath = Path.Combine(queryData.SouceBackupPath, "Manifest.plist");
                    var copyPlistPath = Path.Combine(queryData.SouceBackupPath, "Manifest-1.plist");
                    try
                    {
                        File.Copy(manifestPlistPath, copyPlistPath, true);
                        
                        ManifestManage.Instence.DeletePlists(queryData.SouceBackupPath, appDomains);
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceWarning(string.Format("Encrypt Manifest :{0}", ex));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Undoes ModifyManifest. Each restore runs only if its saved copy exists, so nothing
        /// changes when ModifyManifest never ran. Saved copies are deleted after restoring, so a
        /// second call does nothing. A failure in the database step is logged, and the plist
        /// restore is still attempted.
        /// </summary>
        public void RollBackManifest(string backupUnlockKey)
        {
            QueryDataModel queryData = null;
            lock (_lockWaitList)
            {
                queryData = _waitList.GetValue<QueryDataModel>(backupUnlockKey);
            }
            if (queryData != null)
            {
                var infoPath = Path.Combine(queryData.SouceBackupPath, "Info.plist");
                var newInfoPath = Path.Combine(queryData.SouceBackupPath, "InfoNew.plist");
                var manifestDbPath = Path.Combine(queryData.SouceBackupPath, "Manifest.db");
                var copydbPath = Path.Combine(queryData.SouceBackupPath, "Manifest-1.db");
                try
                {
                    //修改Manifest.db
                    if (File.Exists(newInfoPath))
                    {
                        // File.Move throws if Info.plist exists again. The catch then skips the
                        // Manifest.db restore as well.
                        File.Move(newInfoPath, infoPath);
                    }
                    if (File.Exists(copydbPath))
                    {
                        File.Copy(copydbPath, manifestDbPath, true);
                        Trace.TraceInformation("Restore Manifest Success");
                        FileTool.DeleteFile(copydbPath);
                    }
                   
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning(string.Format("Restore Manifest :{0}", ex));
                }
                var manifestPlist = Path.Combine(queryData.SouceBackupPath, "Manifest.plist");
                var manifestCopyPlist = Path.Combine(queryData.SouceBackupPath, "Manifest-1.plist");
                try
                {
                    //修改Manifest.plist
                    if (File.Exists(manifestCopyPlist))
                    {
                        File.Copy(manifestCopyPlist, manifestPlist, true);
                        Trace.TraceInformation("Restore Manifest Success");
                        FileTool.DeleteFile(manifestCopyPlist);
                    }

                }
                catch (Exception ex)
                {
                    Trace.TraceWarning(string.Format("Restore Manifest :{0}", ex));
                }
             }
        }

        #endregion

        #region Functions

        /// <summary>
        /// 获取备份的版本
        /// </summary>
        /// <param name="backupPath"></param>
        /// <returns></returns>
        private global::System.Version GetBackupVersion(string backupPath)
        {
            // 5.0.0 is returned when the path is a file, when Info.plist is missing or
            // unreadable, or when "Product Version" is missing or cannot be parsed.
            var result = new System.Version(5, 0, 0);
            if (backupPath.IsExistsFile())
            {
                return result;
            }
            var infoPath = Path.Combine(backupPath, "Info.plist");
            if (File.Exists(infoPath))
            {
                try
                {
                    System.Version parsed;
                    if (System.Version.TryParse((infoPath.readPlist() as Dictionary<string, object>).GetValue<string>("Product Version"), out parsed))
                        result = parsed;
                }
                catch (Exception ex)
                {
                    Trace.TraceError($"get {backupPath} version failed: {ex.Message}");
                }
            }
            else
            {
                Trace.TraceInformation($"<{infoPath}> is not exists");
            }
            return result;

        }

        /// <summary>
        /// 检查备份是否加密
        /// </summary>
        /// <param name="backupPath"></param>
        /// <returns></returns>
        private bool CheckBackupIsEncrypted(string backupPath)
        {
            var result = false;
            if (backupPath.IsExistsFile())
            {
                return result;
            }
            var manifestPath = Path.Combine(backupPath, "Manifest.plist");
            if (File.Exists(manifestPath))
            {
                try
                {
                    result = (manifestPath.readPlist() as Dictionary<string, object>).GetValue<bool>("IsEncrypted");
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning($"check {backupPath} is encrypted failed: {ex.Message}");
                }
            }
            else
            {
                Trace.TraceWarning($"<{manifestPath}> is not exists");
            }
            return result;
        }

        /// <summary>
        /// 创建备份的解密路径
        /// </summary>
        /// <param name="oldPath">备份路径.</param>
        /// <returns>System.String.</returns>
        private string CreateBackupUnlockPath(string oldPath)
        {
            // A unique cache folder is made from a GUID in "N" format (32 hex digits, no hyphens),
            // lowercased. A failed copy yields "", which the caller treats as failure. Per-file
            // errors are only logged through the action.
            var newPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString("N").ToLower()); ;
            newPath = FolderTool.GetAvailablePath(newPath, true);
            if (!FolderTool.CopyFolder(oldPath, newPath, copyAll: true, action: (e) => Trace.TraceInformation($"create unlock path failed: {e.exception.Message}")))
            {
                newPath = "";
            }
            return newPath;
        }

        /// <summary>
        /// 检查备份密码
        /// </summary>
        /// <param name="queryData">The _query data.</param>
        /// <param name="password">The password.</param>
        /// <param name="backupPath">The backup path.</param>
        /// <param name="isLowBackup">是否是低版本的备份，低版本是iOS14以下的版本</param>
        /// <returns><c>true</c> if [is crrect backup password] [the specified _query data]; otherwise, <c>false</c>.</returns>
        private bool CheckBackupPassword(QueryDataModel queryData, string password, string backupPath, bool isLowBackup)
        {
            // The decryptor is created once per query and reused when the password is retried. Its
            // type is fixed by the first call, so a later isLowBackup value has no effect.
            if (queryData._decription == null)
            {
                if(!isLowBackup)
                    queryData._decription = new DecriptionAbove4(backupPath);
                else
                    queryData._decription = new DecriptionBelow4(backupPath);
            }
            return queryData._decription.VerifyPassword(password);
        }

        #endregion

        #region  查询操作
        /// <summary>
        /// 解密Manifest.db和文件
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="fileId"></param>
        /// <returns></returns>
        public string DecryptFile(string queryKey, string fileId)
        {
            // Returns null for an empty key and "" for an unknown key. fileId is passed through
            // unchanged to the query's file decryption handler.
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            QueryDataModel query = null;
            lock (_lockWaitList)
            {
                query = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (query != null)
            {
                return query.BackupData_EventDescryptFileByFileName(fileId);
            }
            return "";
        }

        /// <summary>
        /// 查询备份数据
        /// </summary>
        /// <param name="queryKey">查询key.</param>
        /// <returns>List{AppModel}.</returns>
        public List<DeviceAppModel> QueryAppData(string queryKey)
        {
            // Returns null for an empty or unknown key, or when the backup query throws. The
            // AppTrans branch is outside the try, so its exceptions reach the caller.
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            List<DeviceAppModel> result = null;
            QueryDataModel queryModel = null;
            lock (_lockWaitList)
            {
                queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null)
            {
                return null;
            }
            if (queryModel.BackupType == BackupType.AppTrans)
            {
                return QueryCustomBackupData(queryModel);
            }
            try
            {
               
                result = QueryiOSBackup(queryModel);

            }
            catch (Exception ex)
            {
                Trace.TraceWarning($"query data of  failed: {ex}");
            }
            return result;
        }


        /// <summary>
        /// 根据查询的appbundleId查询对应app详情数据集合
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="appBundleID"></param>
        /// <returns></returns>
        internal SocialDetailModel GetSocialDetailList(string queryKey, string appBundleID)
        {
            // Returns null only for an empty or unknown key. An unknown bundle id or an exception
            // yields the model with whatever was filled so far.
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            SocialDetailModel detailModel = new SocialDetailModel();
            QueryDataModel queryModel = null;
            lock (_lockWaitList)
            {
                queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null)
            {
                return null;
            }
            try
            {
                List<SocialChatModel> ChatModel = new List<SocialChatModel>();
                List<SocialCallModel> CallModels = new List<SocialCallModel>();
                // A new extractor is built on every call from SocialAppDic, which
                // QueryCustomBackupData fills. So QueryAppData must run first for AppTrans
                // backups, or the map is empty.
                if (queryModel.BackupType == BackupType.AppTrans)
                {
                    queryModel.ExtractServices = new iOSBackupDataExtractor(queryModel.QueryBackupPath ,queryModel.SocialAppDic);
                }
                    if (appBundleID != null)
                {
                    switch (appBundleID)
                    {
                        // No part holds the Line reader (calriVio.Service.iTunesBackup.DataExtract's LineService is left out), so a
                        // backup's Line chats are not read.
#if MISSING_READERS
                        case "jp.naver.line":
                            List<LineChatModel> datasLine = queryModel.ExtractServices.LineService.QuaryChat();
                            if (datasLine != null)
                            {
                              
                                datasLine.ForEach(p => ChatModel.Add(new SocialChatModel(p)));
                            }
                            detailModel.ChatCollection = ChatModel;
                            break;
#endif
                        case "net.whatsapp.WhatsApp":
                            List<ChatSessionModel> ChatDatas = queryModel.ExtractServices.WhatsAppService.QueryChat();
                            List<WACallModel> Calldatas = queryModel.ExtractServices.WhatsAppService.QueryCall();
                            if (Calldatas != null)
                                {
                                   
                                    Calldatas.ForEach(p => CallModels.Add(new SocialCallModel(p)));
                                }
                                if (ChatDatas != null)
                                {
                                    ChatDatas.ForEach(p => {
                                        ChatModel.Add(new SocialChatModel(p)
                                        {
                                            MissedCalls = CallModels.FindAll(q => { return (q.ContactID == p.ContactJid) && (q.CallType > SocialCallTypeEnum.Outgoing); }),
                                        });
                                    });
                                }
                                detailModel.ChatCollection = ChatModel;
                            break;
                        case "com.viber":
                            List<ViberChatModel> Viberdatas = queryModel.ExtractServices.ViberService.QueryChat();
                            queryModel.ExtractServices.ViberService.QueryCall().ForEach(p => CallModels.Add(new SocialCallModel(p)));
                            if (Viberdatas != null)
                            {
                                Viberdatas.ForEach(p =>{
                                    ChatModel.Add(new SocialChatModel(p)
                                    {
                                        MissedCalls = CallModels.FindAll(q => { return (q.ContactID == p.ContactList.First().PhoneNumber) && (q.CallType > SocialCallTypeEnum.Outgoing); }),

                                    });
                                });

                            }
                            detailModel.ChatCollection = ChatModel;
                            break;
                        default:
                            break;
                    }
                 }
                // The call groups are built from every call, missed or not.
                if (CallModels != null && CallModels.Any())
                {
                    detailModel.CreateCallGroup(CallModels);
                }
               
            }
            catch (Exception ex)
            {
                Trace.TraceWarning($"query data of  failed: {ex}");
            }
            return detailModel;
        }

        /// <summary>
        /// 根据查询的APP查询对应manifest.db中的文件目录
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="appKey"></param>
        /// <returns></returns>
        internal AppDataFileItem GetAppDataDirectory(string queryKey, string appKey)
        {
            // Builds a tree under "Root". AppTrans packages are extracted to a new random temp
            // folder on each call, and that folder is mirrored as it is on disk. For other
            // backups, domains starting with "AppDomainGroup-" go under AppGroups and those
            // starting with "AppDomainPlugin-" go under AppPlugins, with the prefix stripped. All
            // other domains are merged straight into Root. Exceptions are swallowed, and the
            // partial tree is returned.
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            AppDataFileItem folderChildren = new AppDataFileItem();
            folderChildren.Name = "Root";
            QueryDataModel queryModel = null;
                lock (_lockWaitList)
                {
                    queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
                }
            if (queryModel == null)
            {
                return null;
            }
            try
            { 
                if(queryModel.BackupType == BackupType.AppTrans)
                {
                    var appTransPackageService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IAppTransPackage>();
                    // An appKey with no match leaves appEntity null. The exception that follows is
                    // swallowed below, and an empty Root is returned.
                    var appEntity = queryModel.ApptransList.Find(p => p.Appkey.Equals(appKey));
                    var extractPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "ApptransTemp", Path.GetRandomFileName());
                    Dictionary<string, object> manifest = new Dictionary<string, object>();
                    appEntity.AppManifestList = appTransPackageService.ExtractPackage(Path.Combine(queryModel.QueryBackupPath, appEntity.FileName), extractPath, ref manifest);
                    CreateFileItemFromExplorer(Path.Combine(extractPath,"Container"), folderChildren, appTransPackageService.DecodeFilePath);
                }
                else
                {
                    // Fills ApptransList on first use, including the store lookup when
                    // IsOriginaliTunes is set.
                    if (!queryModel.ApptransList.Any())
                    {
                        QueryiOSBackup(queryModel);
                    }
                    AppEntityModel saveAppModel = queryModel.ApptransList.Find(p => p.Appkey.Equals(appKey));
                    if (saveAppModel != null)
                    {
                        // Manifest entries are read once per app and cached in AppManifestList.
                        if (!saveAppModel.AppManifestList.Any())
                        {
                            Dictionary<string, List<ManifestDataModel>> appFileDic = QueryAppManifestList(queryKey, new List<string>() { appKey });
                            if (appFileDic.ContainsKey(appKey))
                            {
                                saveAppModel.AppManifestList = appFileDic[appKey];
                            }
                        }
                        var appDomainGroup = from p in saveAppModel.AppManifestList group p by p.FileDomain;
                        var appGroups = new AppDataFileItem();
                        appGroups.CurrentDirectory = folderChildren.Name;
                        appGroups.Name = "AppGroups";
                        var appPlugins = new AppDataFileItem();
                        appPlugins.CurrentDirectory = folderChildren.Name;
                        appPlugins.Name = "AppPlugins";

                        foreach (var item in appDomainGroup)
                        {
                            // Sorting by path puts each folder before its contents.
                            // CreateAppDomain needs that so a folder claims its children before
                            // they can be placed at top level.
                            var sortedRecords = item.OrderBy(p => p.FilePath).ToList();
                            var temp = new AppDataFileItem();
                            temp.CurrentDirectory = folderChildren.Name;
                            if (item.Key.StartsWith("AppDomainGroup-"))
                            {
                                temp.Name = item.Key.Replace("AppDomainGroup-", "");
                                // For example, domain "AppDomainGroup-group.x" becomes node
                                // "group.x" with CurrentDirectory "Root\AppGroups".
                                temp.CurrentDirectory = Path.Combine(appGroups.CurrentDirectory, appGroups.Name);
                                CreateAppDomain(sortedRecords, temp);
                                appGroups.Child.Add(temp);
                            }
                            else if (item.Key.StartsWith("AppDomainPlugin-"))
                            {
                                temp.Name = item.Key.Replace("AppDomainPlugin-", "");
                                temp.CurrentDirectory = Path.Combine(appPlugins.CurrentDirectory, appPlugins.Name);
                                CreateAppDomain(sortedRecords, temp);
                                appPlugins.Child.Add(temp);
                            }
                            else
                            {
                                CreateAppDomain(sortedRecords, folderChildren);
                            }

                        }
                        // AppPlugins and AppGroups are always added, even when empty.
                        folderChildren.Child.Add(appPlugins);
                        folderChildren.Child.Add(appGroups);
                        // IsDirty marks entries already placed in the tree. It is cleared here so
                        // the next call can build the tree again from the cached list.
                        saveAppModel.AppManifestList.ForEach(p => p.IsDirty = false);
                    }
                }
               
            }
            catch (Exception ex)
            {
            }
            folderChildren.CurrentDirectory = "Root";
            return folderChildren;
        }

        /// <summary>
        /// Recurses through the folder, directories first and then files. Names go through
        /// decodeFilePath, and files ending in ".stract" are left out. A missing folder adds
        /// nothing.
        /// </summary>
        private void CreateFileItemFromExplorer(string rootPath, AppDataFileItem folder, Func<string,string> decodeFilePath)
        {
            if (!rootPath.IsExistsFolder())
            {
                return;
            }
            var directorys = Directory.GetDirectories(rootPath);
            if (directorys != null && directorys.Any())
            {
                foreach (var path in directorys)
                {
                    var itemTemp = new AppDataFileItem()
                    {
                        Name = decodeFilePath(path.TryGetFileName()),
                        CurrentDirectory = Path.Combine(folder.CurrentDirectory, folder.Name),
                        IsFile = false,
                        LocalBackupPath = path,
                    };
                    CreateFileItemFromExplorer(path, itemTemp, decodeFilePath);
                    folder.Child.Add(itemTemp);
                }
            }
            var files = Directory.GetFiles(rootPath);
            if (files.Any())
            {
                foreach (var path in files)
                {
                    if (!path.EndsWith(".stract"))
                    {
                        var itemTemp = new AppDataFileItem()
                        {
                            Name = decodeFilePath(path.TryGetFileName()),
                            CurrentDirectory = Path.Combine(folder.CurrentDirectory, folder.Name),
                            IsFile = true,
                            LocalBackupPath = path,
                        };
                        folder.Child.Add(itemTemp);
                    }
                }
            }
        }

        /// <summary>
        /// Expects the list sorted by FilePath. Each unplaced entry becomes a node. A folder node
        /// takes every entry whose path starts with the folder's path and a "/", and those entries
        /// are marked IsDirty so the outer loop skips them. For example, with "Documents" and
        /// "Documents/a.db", a.db ends up only under the Documents node, while "Documents2" stays
        /// beside it.
        /// </summary>
        private void CreateAppDomain(List<ManifestDataModel> lists, AppDataFileItem savePath)
        {
            for (int i = 0; i < lists.Count; i++)
            {
                ManifestDataModel item = lists[i];
                if (!string.IsNullOrEmpty(item.FilePath))
                {
                    if (!item.IsDirty)
                    {
                        var itemTemp = new AppDataFileItem()
                        {
                            Name = Path.GetFileName(item.FilePath),
                            IsFile = item.IsFile,
                            LocalBackupPath = item.FileBackUpPath,
                            CurrentDirectory = Path.Combine(savePath.CurrentDirectory, savePath.Name)
                        };
                        item.IsDirty = true;
                        if (!itemTemp.IsFile) {
                            var tempChild = lists.FindAll(p => p.FilePath.StartsWith(item.FilePath + "/") && !p.FilePath.Equals(item.FilePath));
                            if (tempChild.Any())
                            {
                                CreateAppDomain(tempChild, itemTemp);
                            }
                        }
                        savePath.Child.Add(itemTemp);
                    }

                }
            }
        }

        /// <summary>
        /// Queries the custom backup data.
        /// </summary>
        /// <param name="queryModel">The query model.</param>
        /// <returns>List&lt;DeviceAppModel&gt;.</returns>
        private List<DeviceAppModel> QueryCustomBackupData(QueryDataModel queryModel)
        {
            List<DeviceAppModel> result = new List<DeviceAppModel>();
            if (queryModel.InfoPath.IsExistsFile())
            {
                var info = queryModel.InfoPath.readPlist();
                if (info != null)
                {
                    var dic = info as global::System.Collections.Generic.Dictionary<string, object>;
                    if (dic != null && dic != null && dic.Any())
                    {
                        var keys = dic.Keys;
                        foreach (var key in keys)
                        {
                            var item = dic[key];
                            DeviceAppModel appModel = new DeviceAppModel() { BundleID = key };
                            var itemDic = item as global::System.Collections.Generic.Dictionary<string, object>;
                            if (itemDic != null)
                            {
                                var apptransModel = new AppEntityModel() {
                                    Appkey = key
                                };
                                if (itemDic.ContainsKey("appSize"))
                                {
                                    appModel.Size = Convert.ToInt64(itemDic["appSize"]);
                                }
                                if (itemDic.ContainsKey("documentSize"))
                                {
                                    appModel.DocumentSize = Convert.ToInt64(itemDic["documentSize"]);
                                }
                                if (itemDic.ContainsKey("name"))
                                {
                                    appModel.DisplayName = itemDic["name"].ToString();
                                }
                                if (itemDic.ContainsKey("appleID"))
                                {
                                    appModel.AppStoreID = itemDic["appleID"].ToString();
                                    apptransModel.AppStoreID = appModel.AppStoreID;
                                }
                                if (itemDic.ContainsKey("version"))
                                {
                                    appModel.DisplayVersion = itemDic["version"].ToString();
                                }
                                if (itemDic.ContainsKey("Icon"))
                                {
                                    var iconString = itemDic["Icon"].ToString();
                                    // A malformed Base64 icon throws FormatException, which
                                    // nothing here catches.
                                    appModel.IconBytes = Convert.FromBase64String(iconString);
                                }
                                if (itemDic.ContainsKey("fileName"))
                                {
                                    var fileName = itemDic["fileName"].ToString();
                                    apptransModel.FileName = fileName;
                                    appModel.LocalPath = Path.Combine(queryModel.QueryBackupPath, fileName);
                                }
                                if (itemDic.ContainsKey("salableAdamId"))
                                {
                                    var salableAdamId = itemDic["salableAdamId"].ToString();
                                    // Convert.ToInt32 throws OverflowException above 2147483647
                                    // and FormatException for non-numeric text.
                                    apptransModel.AppStoreIdentifier = Convert.ToInt32(salableAdamId);
                                }
                                if (itemDic.ContainsKey("dataType"))
                                {
                                    var dataType = itemDic["dataType"].ToString();
                                    appModel.AppDataType = EnumExtension.ToEnum<AppTrans.Interactive.Enums.Backup.AppDataType>(Convert.ToInt32(dataType));
                                    apptransModel.AppDataType = EnumExtension.ToEnum<AppTrans.Interactive.Enums.Backup.AppDataType>(Convert.ToInt32(dataType));
                                }
                                queryModel.ApptransList.Add(apptransModel);
                                result.Add(appModel);
                               
                                //^_^ 添加Social APPKEY和文件名的映射关系
                                switch (apptransModel.Appkey)
                                {
                                    case "net.whatsapp.WhatsApp":
                                        queryModel.SocialAppDic[AppTrans.Interactive.Enums.SocialApp.SocialAppEnum.WhatsApp] = apptransModel.FileName;
                                        break;
                                    case "jp.naver.line":
                                        queryModel.SocialAppDic[AppTrans.Interactive.Enums.SocialApp.SocialAppEnum.Line] = apptransModel.FileName;
                                        break;
                                    case "com.viber":
                                        queryModel.SocialAppDic[AppTrans.Interactive.Enums.SocialApp.SocialAppEnum.Viber] = apptransModel.FileName;
                                        break;
                                    default:
                                        break;
                                }

                            }
                        }
                    }
                }

            }
            else
            {
                Console.WriteLine("No InstallAppsOBJ");
            }
            return result;
        }


        /// <summary>
        /// 判断指定查询实例(备份路径,密钥,解密实例等数据存根)是否有效/存在
        /// </summary>
        /// <param name="queryKey"></param>
        /// <returns></returns>
        public bool IsQueryModelExist(string queryKey)
        {
            // A null key makes Dictionary.ContainsKey throw ArgumentNullException.
            lock (_lockWaitList)
            {
                return _waitList.ContainsKey(queryKey);
            }
        }

        /// <summary>
        /// Query备份
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        private List<DeviceAppModel> QueryiOSBackup(QueryDataModel queryModel)
        {
            // The app list must be read before the store search, which iterates ApptransList.
            ReadiTunesBackup(queryModel);
            return SearchFromAppStore(queryModel);
        }
        /// <summary>
        /// serch apps from store
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        private List<DeviceAppModel> SearchFromAppStore(QueryDataModel queryModel)
        {
            // With IsOriginaliTunes set, each app is looked up once and the store result is cached
            // in appEntity. Apps with no store result are left out of the returned list but stay
            // in ApptransList. Without the flag, every app is returned with only bundle id, size
            // and AppStoreID.
            List<DeviceAppModel> data = new List<DeviceAppModel>();
            IAppStore appStoreService = null;
            queryModel.ApptransList.ForEach(p => {
                var devApp = new DeviceAppModel() { BundleID = p.Appkey, Size = p.Size, AppStoreID = p.AppStoreID };
                if (queryModel.IsOriginaliTunes)
                {
                    if (p.appEntity == null)
                    {
                        if (appStoreService == null)
                        {
                            appStoreService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IAppStore>();
                        }
                        var info = appStoreService.GetAppUpgradeInfoByAppKey(p.Appkey, p.AppStoreFrontID);
                        if (info != null && info.resultCount > 0)
                        {
                            p.appEntity = info.results[0];
                        }
                        else
                        {
                            Console.WriteLine("Domain:" + p.Appkey + ";----:NULL");
                            return;
                        }
                    }
                    var item = p.appEntity as calriVio.Service.AppStore.Models.AppUpgradeResultItem;
                    // FileName then holds the store trackName. GetiTunesAppList returns it as
                    // DisplayName.
                    p.FileName = item.trackName;
                    devApp.Size = Convert.ToInt64(item.fileSizeBytes);
                    p.AppStoreIdentifier = item.trackId;
                    devApp.SalableAdumID = p.AppStoreIdentifier;
                    devApp.IconUrl = item.artworkUrl60;
                    devApp.DisplayName = item.trackName;
                    devApp.DisplayVersion = item.version;
                }
                
                Console.WriteLine(devApp.DisplayName);
                data.Add(devApp);
                
            });
            return data;
        }

        private static void ReadiTunesBackup(QueryDataModel queryModel)
        {
            // Runs only while ApptransList is empty, so repeated queries do not add duplicates.
            if (!queryModel.ApptransList.Any() && queryModel.InfoPath.IsExistsFile())
            {
                var info = queryModel.InfoPath.readPlist();
                if (info != null)
                {
                    var dic = info as global::System.Collections.Generic.Dictionary<string, object>;
                    if (dic != null)
                    {
                        if (dic.ContainsKey("Installed Applications"))
                        {
                            var item = dic["Installed Applications"];
                            if (item != null)
                            {
                                var listApps = item as global::System.Collections.Generic.List<object>;
                                if (listApps != null)
                                {
                                    // This fixed file id is passed to the decryption handler. When
                                    // the path it returns does not exist (File.Exists is false for
                                    // null too), both ids stay empty.
                                    var manifestPath = queryModel.BackupData_EventDescryptFileByFileName("943624fd13e27b800cc6d9ce1100c22356ee365c");
                                    (string AppleID, string AppStoreFrontID) AppleID = (string.Empty, string.Empty);
                                    if (File.Exists(manifestPath))
                                    {
                                        AppleID = BackupRecordService.Instance.GetAppStoreAppleID(manifestPath);
                                    }
                                    if (listApps != null && listApps.Any())
                                    {
                                        // Every installed app gets the same Apple ID and store
                                        // front read from that single file.
                                        listApps.ForEach(p =>
                                        {
                                            string appKey = p.ToString();
                                            AppEntityModel appEntity = new AppEntityModel()
                                            {
                                                AppStoreID = AppleID.AppleID,
                                                Appkey = appKey,
                                                AppStoreFrontID= AppleID.AppStoreFrontID
                                            };
                                            
                                            queryModel.ApptransList.Add(appEntity);
                                        });
                                    }
                                }

                            }
                        }
                        else
                        {
                            Console.WriteLine("No InstallAppsOBJ");
                        }
                    }
                }

            }
        }
        #endregion

        #region 查询app数据
        /// <summary>
        /// 查询备份数据
        /// </summary>
        /// <param name="queryKey">查询key.</param>
        /// <returns>List{AppModel}.</returns>
        public Dictionary<string, List<ManifestDataModel>> QueryAppManifestList(string queryKey, List<string> appList)
        {
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            var resultData = new Dictionary<string, List<ManifestDataModel>>();
            QueryDataModel queryModel = null;
            lock (_lockWaitList)
            {
                queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null)
            {
                return null;
            }
            if (queryModel.BackupType == BackupType.AppTrans)
            {
                var appTransPackageService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IAppTransPackage>();
                foreach (var item in queryModel.ApptransList)
                {
                    if (appList.Contains(item.Appkey))
                    {
                        var extractPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "ApptransTemp", item.FileName);
                        Dictionary<string, object> manifest = new Dictionary<string, object>();
                        item.AppManifestList = appTransPackageService.ExtractPackage(Path.Combine(queryModel.QueryBackupPath, item.FileName), extractPath, ref manifest);
                        if (manifest != null)
                        {
                            var temp = manifest as Dictionary<string, object>;
                            if (temp != null)
                            {
                                if (temp.ContainsKey("softwareVersionBundleId"))
                                {
                                    // The key is renamed on the shared entry itself, so later
                                    // lookups by the old key no longer find it.
                                    item.Appkey = temp["softwareVersionBundleId"].ToString();
                                }
                                if (temp.ContainsKey("Manifest"))
                                {
                                    item.AppMPDic = temp["Manifest"] as Dictionary<string, object>;
                                }
                            }
                        }
                        resultData[item.Appkey] = item.AppManifestList;
                        if (extractPath.IsExistsFolder())
                        {
                            // Directory.GetFiles throws DirectoryNotFoundException when the
                            // extract folder has no Payload subfolder, and nothing here catches
                            // it.
                            var payloadFiles = Directory.GetFiles(Path.Combine(extractPath, "Payload"));
                            if (payloadFiles != null && payloadFiles.Any())
                            {
                                item.PackagePath = payloadFiles[0];
                            }
                        }
                    }
                }
            }
            else
            {
                // Reads the manifest at QueryBackupPath, which is the decrypted copy for encrypted
                // backups. That is why decryption in GetQueryKey has to come first.
                var datalist = ManifestManage.Instence.ReadManifestDataList(queryModel.QueryBackupPath, p => p.Domain.StartsWith("App") && !p.Domain.Contains("-com.apple."));
                foreach (var appkey in appList)
                {
                    // Matching is by substring, so every domain whose name contains the key is
                    // included, group and plugin domains among them.
                    var datas = datalist.FindAll(q => q.FileDomain.Contains(appkey) );
                    resultData[appkey] = datas;
                }
            }
            return resultData;
        }
        /// <summary>
        /// 根据APPDictionary返回对应数据
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="applist"></param>
        /// <returns></returns>
        internal Dictionary<string, List<ManifestDataModel>> QueryAppManifestByDicList(string queryKey, Dictionary<string, List<string>> applist)
        {
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            var resultData = new Dictionary<string, List<ManifestDataModel>>();
            QueryDataModel queryModel = null;
            lock (_lockWaitList)
            {
                queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null)
            {
                return null;
            }
            if (queryModel.BackupType == BackupType.AppTrans)
            {
                var appTransPackageService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IAppTransPackage>();
                foreach (var item in queryModel.ApptransList)
                {
                    if (applist.Keys.Contains(item.Appkey))
                    {
                        var extractPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "ApptransTemp", item.FileName);
                        Dictionary<string, object> manifest = new Dictionary<string, object>();
                        item.AppManifestList = appTransPackageService.ExtractPackage(Path.Combine(queryModel.QueryBackupPath, item.FileName), extractPath, ref manifest);
                        if (manifest != null)
                        {
                            var temp = manifest as Dictionary<string, object>;
                            if (temp != null)
                            {
                                if (temp.ContainsKey("softwareVersionBundleId"))
                                {
                                    item.Appkey = temp["softwareVersionBundleId"].ToString();
                                }
                                if (temp.ContainsKey("Manifest"))
                                {
                                    item.AppMPDic = temp["Manifest"] as Dictionary<string, object>;
                                }
                            }
                        }
                        resultData[item.Appkey] = item.AppManifestList;
                        if (extractPath.IsExistsFolder())
                        {
                            var payloadFiles = Directory.GetFiles(Path.Combine(extractPath, "Payload"));
                            if (payloadFiles != null && payloadFiles.Any())
                            {
                                item.PackagePath = payloadFiles[0];
                            }
                        }
                    }
                }
            }
            else
            {
                var datalist = ManifestManage.Instence.ReadManifestDataList(queryModel.QueryBackupPath, p => p.Domain.StartsWith("App") && !p.Domain.Contains("-com.apple."));

                foreach(var appKey in applist.Keys)
                {
                    // Domains containing "Group" are left out here. Group entries are only added
                    // through the ids listed in the dictionary value below. The list for each key
                    // is never null.
                    var datas = datalist.FindAll(q => q.FileDomain.Contains(appKey) && !q.FileDomain.Contains("Group"));
                    if ((datas == null) || !datas.Any())
                    {
                        resultData[appKey] = new List<ManifestDataModel>();
                    }
                    else
                    {
                        resultData[appKey] = datas;
                    }
                    if(applist[appKey] != null)
                    {
                        foreach(var item in applist[appKey])
                        {
                            // An entry that matches both the key and a listed id appears twice.
                            var result = datalist.FindAll(q => q.FileDomain.Contains(item));
                            resultData[appKey].AddRange(result);
                        }
                    }
                }
            }
            return resultData;
        }

        /// <summary>
        /// Merges the "Applications" dictionaries of the requested apps; for a duplicate key, the
        /// first app wins. AppMPDic is only set by the two package-extracting queries, so one of
        /// them must run first. Otherwise the merge is empty.
        /// </summary>
        internal Dictionary<string, object> QueryApplicationPlist(string queryKey, List<string> appKeyList)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            var resultData = new Dictionary<string, List<ManifestDataModel>>();
            QueryDataModel queryModel = null;
            lock (_lockWaitList)
            {
                queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null)
            {
                return null;
            }
            
            var resultDic = new Dictionary<string, object>();
            foreach (var item in queryModel.ApptransList)
            {
                if (appKeyList.Contains(item.Appkey))
                {
                    var dic = item.AppMPDic as Dictionary<string, object>;
                    if (dic != null)
                    {
                        if (dic.ContainsKey("Applications"))
                        {
                            var childDic = dic["Applications"] as Dictionary<string, object>;
                            foreach (var childItem in childDic)
                            {
                                if (!resultDic.ContainsKey(childItem.Key))
                                {
                                    resultDic.Add(childItem.Key, childItem.Value);
                                }
                            }
                        }
                        // Throws KeyNotFoundException when the package manifest lacks
                        // BackupKeyBag. Each matching app overwrites the keybag kept on the query,
                        // so the last one wins.
                        queryModel.BackupKeyBag = dic["BackupKeyBag"] as byte[];
                    }
                }
                
            }
            // Both keys are always present; BackupKeyBag may be null.
            result.Add("Applications", resultDic);
            result.Add("BackupKeyBag", queryModel.BackupKeyBag);
            return result;
        }
        /// <summary>
        /// Copies only BackupKeyBag and Applications from the query's Manifest.plist. Missing keys
        /// are simply absent, and a missing file gives an empty dictionary.
        /// </summary>
        internal Dictionary<string, object> QueryManifestPList(string queryKey)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            var resultData = new Dictionary<string, List<ManifestDataModel>>();
            QueryDataModel queryModel = null;
            lock (_lockWaitList)
            {
                queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null)
            {
                return null;
            }
            if (queryModel.ManifestPPath.IsExistsFile())
            {
                var objList = queryModel.ManifestPPath.readPlist();
                if (objList != null)
                {
                    var dic = objList as Dictionary<string, object>;
                    if (dic != null)
                    {
                        if (dic.ContainsKey("BackupKeyBag"))
                        {
                            result["BackupKeyBag"] = dic["BackupKeyBag"];
                        }
                        if (dic.ContainsKey("Applications"))
                        {
                            result["Applications"] = dic["Applications"];
                        }
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// Returns an empty list when ApptransList was never filled. DisplayName comes from
        /// FileName, which is the store trackName for looked-up apps and the package file name for
        /// AppTrans.
        /// </summary>
        internal List<DeviceAppModel> GetiTunesAppList(string queryKey, List<string> appKeyList)
        {
            List<DeviceAppModel> result = new List<DeviceAppModel>();
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            QueryDataModel queryModel = null;
            lock (_lockWaitList)
            {
                queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null)
            {
                return null;
            }
            if (queryModel.ApptransList.Any())
            {
                queryModel.ApptransList.ForEach(p => {
                    if(appKeyList.Contains(p.Appkey))
                        result.Add(new DeviceAppModel() { BundleID = p.Appkey, AppStoreID = p.AppStoreID, DisplayName = p.FileName,SalableAdumID = p.AppStoreIdentifier});
                });
            }
            return result;
        }
        internal List<string> GetAppPackagePathList(string queryKey, List<string> appKeyList)
        {
            if (queryKey.IsNullOrEmpty())
            {
                return null;
            }
            List<string> result = new List<string>();
            QueryDataModel queryModel = null;
            lock (_lockWaitList)
            {
                queryModel = _waitList.GetValue<QueryDataModel>(queryKey);
            }
            if (queryModel == null)
            {
                return null;
            }
            // PackagePath is set only by the two manifest queries that extract packages. It stays
            // null for apps they have not extracted, and the nulls are returned as they are.
            foreach (var item in queryModel.ApptransList)
            {
                if (appKeyList.Contains(item.Appkey))
                {
                    if (item.PackagePath.IsNullOrEmpty())
                        ResultDataManager.Instance.Record(TransmissionType.EnumTransmissionType_2, EnumTransferResult.AppMigration_ExtractAppPackageFail, item.FileName);
                    result.Add(item.PackagePath);
                }
            }
            return result;
        }
        #endregion

        #region Clear
        /// <summary>
        /// 停止外部查询备份
        /// </summary>
        /// <param name="queryKey"></param>
        public void StopQuery(string queryKey, bool isDeleteFolder = true)
        {
            if (queryKey.IsNullOrEmpty())
            {
                return;
            }
            lock (_lockWaitList)
            {
                var data = _waitList.GetValue<QueryDataModel>(queryKey);
                if (data != null)
                {
                    data._cancellation.Cancel();
                    if(data.SouceBackupPath == data.QueryBackupPath)
                    {
                        isDeleteFolder = false;
                    }
                    if (isDeleteFolder)
                        FolderTool.DeleteFolder(data.QueryBackupPath);
                }
                _waitList.RemoveKey(queryKey);
            }
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// Gets the descryption.
        /// </summary>
        /// <param name="queryKey">The query key.</param>
        /// <returns>AbstractDecription.</returns>
        public object GetDescryption(string queryKey)
        {
            // Null until a password was verified for this query. Otherwise it holds the
            // DecriptionAbove4 created in CheckBackupPassword.
            lock (_lockWaitList)
            {
                var data = _waitList.GetValue<QueryDataModel>(queryKey);
                if (data != null)
                {
                    return data._decription;
                }
                return null;
            }
        }

        /// <summary>
        /// This is the source folder. GetBackupPath returns the working copy, and the two are equal
        /// when no unlock copy was made.
        /// </summary>
        public string GetRealBackupPath(string queryKey)
        {
            lock(_lockWaitList)
            {
                var data = _waitList.GetValue<QueryDataModel>(queryKey);
                if (data != null)
                {
                    return data.SouceBackupPath;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets the backup path.
        /// </summary>
        /// <param name="queryKey">The query key.</param>
        /// <returns>System.String.</returns>
        public string GetBackupPath(string queryKey)
        {
            lock (_lockWaitList)
            {
                var data = _waitList.GetValue<QueryDataModel>(queryKey);
                if (data != null)
                {
                    return data.QueryBackupPath;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the backup path.
        /// </summary>
        /// <param name="queryKey">The query key.</param>
        /// <returns>System.String.</returns>
        public string GetiTunesOriginalBackupPath(string queryKey)
        {
            lock (_lockWaitList)
            {
                var data = _waitList.GetValue<QueryDataModel>(queryKey);
                if (data != null)
                {
                    return data.SouceBackupPath;
                }
                return null;
            }
        }

        /// <summary>
        /// 获取加密的key
        /// </summary>
        /// <param name="queryKey"></param>
        /// <returns></returns>
        public string GetBackupEncryptKey(string queryKey)
        {
            // Null when no decryptor exists, as for unencrypted backups.
            lock (_lockWaitList)
            {
                var data = _waitList.GetValue<QueryDataModel>(queryKey);
                if (data != null)
                {
                    return data._decription?.Password;
                }
                return null;
            }
        }
        #endregion
    }
}
