/*
 * Restores a saved phone backup onto the device identified by the target number, then pushes media
 * back onto it. The public RestoreBackup overloads start a background hash pass over the backup's
 * media folders, optionally save the target's own photos first, and hand the backup to
 * BackupOrRestoreDevice. When the restore reports success, the class waits for the same device to
 * reconnect and opens its sync service. On the device's first sync request it runs SyncMedia on
 * its own thread. SyncMedia waits for both hash passes, merges source media into the target set by
 * MD5, builds per-category transfer lists and starts a TransmissionAdapter. Every path ends in
 * Completed, which either deletes the cached device media or marks it as waiting after a failed
 * sync.
 */
using calriVio.Core.Backup.DataExtract;
using calriVio.Core.BackupExecutor;
using calriVio.Service.BackupExecutor.Enum;
using calriVio.Core.BackupExecutor.Media;
using calriVio.Service.BackupExecutor.Model;
using calriVio.Core.CloneMerge;
using calriVio.Core.ErrorCode;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.Plist;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.ThreadInvoke;
using PhoneTrans.Enums;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Query.iOS.Data.Backup;
using PhoneTrans.RestoreiOS.Enum;
using PhoneTrans.RestoreiOS.Interface;
using PhoneTrans.RestoreiOS.Model;
using PhoneTrans.Transmission;
using PhoneTrans.Transmission.DataConversion;
using Shared.BasicData;
using Shared.BasicData.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace PhoneTrans.RestoreiOS
{
    /// <summary>
    /// ThreadControl supplies Sleep, IsSkip and the pause and skip overrides used below. One
    /// instance serves one restore, because its prepare flags, isSyncOpened and retryCount are
    /// never reset.
    /// </summary>
    public class RestoreiOSFromBackup : ThreadControl, IRestoreEvent
    {
        /// <summary>
        /// Key of the target device. It is used to look up its IPod through CIPodManager, to match
        /// reconnect events and to name its media cache folder.
        /// </summary>
        string _targetNumber;

        BackupOrRestoreDevice _backupOrRestore;
        BackupMedia _backupMedia;
        /// <summary>
        /// Set true once the restore succeeds and cleared when SyncMedia starts, and set again by a
        /// transfer error. While true, Completed keeps the device media cache and marks it as
        /// waiting instead of deleting it.
        /// </summary>
        bool _isSyncGoesWrong = false;

        private string _restoreBackupPath;
        private string _deviceMediaBackupSavePath;
        /// <summary>
        /// Share of the progress bar given to saving the target's photos. It stays 0 unless
        /// BackupPhotoLibrary runs, which sets it to 0.15.
        /// </summary>
        private double _backupPhotoProportion = 0;
        /// <summary>
        /// Share kept for the final media sync. AnalyseBackupMediData sets it to 0.15 as soon as
        /// any category is hashed, which shrinks the restore phase to what remains.
        /// </summary>
        private double _restorePhotoProportion = 0;

        /// <summary>
        /// Each prepare flag is set when its hash pass ends, whether the pass succeeded or failed.
        /// SyncMedia polls both flags before comparing.
        /// </summary>
        private bool isBackupMediaPrepareCompleted;
        /// <summary>
        /// Media found in the backup being restored, per category. A later source pass only adds
        /// categories that are not already present.
        /// </summary>
        private Dictionary<MediaType, List<BackupMeida>> sourceMedia;

        private bool isDeviceMediaPrepareCompleted;
        /// <summary>
        /// Media saved from the target before the restore. After CompareMedia it also holds the
        /// source items with new hashes, and it is what gets transferred.
        /// </summary>
        private Dictionary<MediaType, List<BackupMeida>> targetMedia;

        /// <summary>
        /// Saved group names (albums or playlists) with their member file names, read from each
        /// category's info file. It accumulates across every pass.
        /// </summary>
        private Dictionary<MediaType, List<BackupGroup>> _backupGroup = new Dictionary<MediaType, List<BackupGroup>>();

        /// <summary>
        /// Camera-roll photos queried directly from the source backup. They are appended to the
        /// transfer without hashing.
        /// </summary>
        private List<object> _queryPhotoAlbum;

        /// <summary>
        /// Number of sync-service retries after SyncFailedEvent.
        /// </summary>
        private int retryCount;
        /// <summary>
        /// Device handle looked up again in CheckSync after the device reconnects.
        /// </summary>
        private IPod _pod;
        #region IRestoreEvent 成员
        /// <summary>
        /// Overall progress on the 0–100 scale built by the three progress handlers below.
        /// </summary>
        public event Action<double> RestoreProgress;

        public event Action<OperationErrorCode> RestoreError;

        public event Action<bool> RestoreComplete;

        public event Action<RestoreStateModel> RestoreStep;

        public event Action<MenuItemCategory> RestoreCategory;
        #endregion


        #region 构造函数
        /// <summary>
        /// Only stores the key; nothing touches the device until a RestoreBackup overload runs.
        /// </summary>
        public RestoreiOSFromBackup(string targetNumber)
        {
            _targetNumber = targetNumber;
        }

        #endregion

        #region 方法
        /// <summary>
        /// restore iphone backup to target iphone
        /// </summary> 
        public void RestoreBackup(string backupSavePath,bool isBackupDevicePhotoLibrary)
        { 
            // Forwards an empty password, so StartRestore takes the Restore call without a
            // password.
            RestoreBackup(backupSavePath, "", isBackupDevicePhotoLibrary);
        }

        /// <summary>
        /// Path for a source that has a query key. Its camera-roll photos are added directly and
        /// its PHOTO folder is skipped. The target's photos are not saved here, so the device
        /// prepare flag is set at once.
        /// </summary>
        public void RestoreBackup(string sourceBackupPath,string _sourceBackupQueryKey, string backupSavePath, string password)
        {
            // The query result is kept in _queryPhotoAlbum and merged into the transfer by
            // SyncMedia.
            QueryCameraRollPhotoFromBackup(_sourceBackupQueryKey);//查询备份数据中的相机胶卷照片
            // Hashing runs on a background thread, so StartRestore begins while it is still in
            // progress.
            AnalyseBackupMediData(sourceBackupPath, true, false);
            isDeviceMediaPrepareCompleted = true;
            StartRestore(backupSavePath, password);
        }

        /// <summary>
        /// 从源备份数据中查询出相机胶卷照片（无备份的情况可以快速同步相机胶卷）
        /// </summary>
        private void QueryCameraRollPhotoFromBackup(string _sourceBackupQueryKey)
        {
            // If the query yields null, SyncMedia adds no queried photos.
            _queryPhotoAlbum = QueryBackup.Instance.QueryData(_sourceBackupQueryKey, MenuItemCategory.CAMERAROLLPHOTO);
        }

        /// <summary>
        /// restore iphone backup to target iphone
        /// </summary>
        public void RestoreBackup(string backupSavePath,string password, bool isBackupDevicePhotoLibrary)
        {
            // Source pass with isLoadPhotoLibrary true, which drops the source's CAMERAROLL list.
            // It runs in the background while the steps below continue.
            AnalyseBackupMediData(backupSavePath, true, true);
            // Per-device cache folder under the sync media cache. Completed later either deletes
            // it or marks it as waiting.
            _deviceMediaBackupSavePath = FolderTool.GetAvailablePath(Path.Combine(ApplicationTool.GetApplicationSyncMediaCachePath(), _targetNumber), true);
            _restoreBackupPath = backupSavePath;
            if (isBackupDevicePhotoLibrary)
            {
                // Runs before StartRestore, so the device's current photos are copied off before
                // the restore begins.
                BackupPhotoLibrary(_deviceMediaBackupSavePath);
            }
            else
            {
                // Nothing to wait for from the device, so SyncMedia's wait depends only on the
                // source pass.
                isDeviceMediaPrepareCompleted = true;
            }
            StartRestore(backupSavePath, password);
        }

        private void StartRestore(string backupSavePath,string password)
        {
            RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.RestoreBackup });
            // If the device is gone, the restore ends at once with false. _isSyncGoesWrong is
            // still false, so the cache folder is deleted.
            IPod pod = CIPodManager.getInstance().GetCIPodByKey(_targetNumber);
            if (pod == null)
            {
                WriteWarning("target device is lost");
                Completed(false);
            }
            else
            {
                _backupOrRestore = new BackupOrRestoreDevice(pod.iPhoneObject, BackupExcuteType.Restore, backupSavePath);
                _backupOrRestore.Progress += _backupOrRestore_Progress;
                _backupOrRestore.Error += RestoreError;
                // Completion is routed through Restore_Completed, which decides whether to wait
                // for the device's restart.
                _backupOrRestore.Completed += Restore_Completed;
                // Receives the backup folder before the restore. Manifest.db is copied to the
                // error log folder before the filter runs (Manifest2.db) and after it
                // (Manifest3.db), so the two copies show what the filter removed. The filter
                // selects rows with flags = 1 that are either app domains other than the two
                // excluded ones, or HomeDomain entries under Library/Preferences, except
                // reminder-related paths and one named plist.
                _backupOrRestore.PrepareRestore += (path) =>
                {
                    string filename = path.Combine("Manifest.db");
                    var logdirectory = ApplicationTool.GetErrorLogPath();
                    var logpath = logdirectory.Combine("Manifest2.db");
                    FileTool.CopyFile(filename, logpath);
                    ManifestManage.Instence.DeleteDomains(path, "((domain like '%AppDomain%' and domain != 'AppDomainGroup-group.com.apple.notes' and domain != 'AppDomain-com.apple.mobilesafari') or (domain like 'HomeDomain' and relativePath Like 'Library/Preferences/%' and relativePath not like '%remind%' and relativePath not like '%com.apple.mobiletimerd.plist%' )) AND flags = 1");
                    logpath = logdirectory.Combine("Manifest3.db");
                    FileTool.CopyFile(filename, logpath);

                }; 
                // A null or empty password selects the overload without a password.
                if (string.IsNullOrEmpty(password))
                    _backupOrRestore.Restore();
                else
                    _backupOrRestore.Restore(password);
            }
        }

        /// <summary>
        /// 备份设备的相机胶卷
        /// </summary>
        /// <param name="backupSavePath"></param>
        private void BackupPhotoLibrary(string backupSavePath)
        {
            RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.BackupTargetDeviceMedia });
            // With 0.15, BackupPhotoProgress maps a photo progress of 100 to 15, and the restore
            // phase then starts from 15.
            _backupPhotoProportion = 0.15;
            _backupMedia = new BackupMedia(_targetNumber);
            _backupMedia.Progress += BackupPhotoProgress;
            _backupMedia.Backup(backupSavePath, true);
            // Unsubscribed once Backup returns, so later progress from this BackupMedia no longer
            // moves the overall bar.
            _backupMedia.Progress -= BackupPhotoProgress;
            // Target pass with isSourceBackup false. It fills targetMedia and sets
            // isDeviceMediaPrepareCompleted in the background.
            AnalyseBackupMediData(backupSavePath, false, true);
        }

        private void BackupPhotoProgress(double progress)
        {
            RestoreProgress?.Invoke(_backupPhotoProportion * progress);
        }

        private void _backupOrRestore_Progress(double progress)
        {
            // Example with both shares at 0.15: restore progress 0 gives 15, and 100 gives 15 +
            // 100 × 0.7 = 85. Without a photo backup the range is 0 to 85.
            RestoreProgress?.Invoke(_backupPhotoProportion * 100 + progress * (1 - _backupPhotoProportion - _restorePhotoProportion));
        }

        private void Restore_Completed(BackupEventArgs args)
        {
            // IsSkip comes from ThreadControl. A skipped or failed restore ends at once, without
            // waiting for the device.
            if (args.Result&&!IsSkip)
            {
                _isSyncGoesWrong = true;
                RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.RestartDevice });
                // Waits for the device to come back after its restart. The handler removes itself
                // on the first match.
                DeviceManager.Instance.ConnectedEvent += Instance_ConnectedEvent;
            }
            else
                Completed(false);
        }

        private void Instance_ConnectedEvent(ConnectedDeviceType arg1, string arg2)
        {
            if(arg1 == ConnectedDeviceType.iPhone && arg2 == _targetNumber)
            {
                // Unsubscribes first, so a second connect event for the same device cannot start
                // CheckSync twice.
                DeviceManager.Instance.ConnectedEvent -= Instance_ConnectedEvent;              
                CheckSync();
            }           
        }

        /// <summary>
        /// 检查是否已经开启sync链接
        /// </summary>
        private void CheckSync()
        {
            // The IPod is looked up again after the reconnect rather than reusing the one from
            // StartRestore.
            _pod = CIPodManager.getInstance().GetCIPodByKey(_targetNumber);
            int resCounter = 0; //使用量
            bool bResult = false;// 服务是否建立成功
            RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.WaitToSync });
            // Trace: the counter runs 0 to 5, so there are up to six CreateIOS5Service attempts.
            // Each failure is followed by a 2 s sleep, so giving up takes about 12 s. bResult
            // keeps the last attempt's result.
            while (!(bResult = _pod.CreateIOS5Service()))
            {
                Sleep(2000);
                if (resCounter > 4)
                    break;
                resCounter++;
            }

            if (bResult)
            {
                // Handlers are attached before StartAthListenMessage, so messages that arrive
                // right after listening begins reach them.
                _pod.SendMetadataSyncEvent += _pod_SendMetadataSyncEvent;
                _pod.SendSyncRequestEvent += Pod_SendSyncRequestEvent;
                _pod.SyncCompleteEvent += Pod_SyncCompleteEvent;      
                _pod.SyncFailedEvent += Pod_SyncFailedEvent;
                _pod.StartAthListenMessage();              
            }
            else
            {
                // Ends the restore as failed; _isSyncGoesWrong is still true here, so the cache is
                // kept and marked as waiting.
                RestoreError?.Invoke(OperationErrorCode.DEVICE_START_ATH_ERROR);
                Completed(false);
            }
        }

        private bool _pod_SendMetadataSyncEvent(long msgid)
        {          
            // Only records step 2 on the pod looked up by key, instead of using _pod.
            CIPodManager.getInstance().GetCIPodByKey(_targetNumber).SyncHandleStep = 2;
            return false;
        }
        /// <summary>
        /// unregister some events
        /// </summary>
        private void UnRegisterEvent()
        {
            // Detaches every sync handler, so a retry through CheckSync can attach them again
            // without each handler firing twice.
            _pod.SendSyncRequestEvent -= Pod_SendSyncRequestEvent;
            _pod.SyncCompleteEvent -= Pod_SyncCompleteEvent;
            _pod.SyncFailedEvent -= Pod_SyncFailedEvent;
            _pod.SendMetadataSyncEvent -= _pod_SendMetadataSyncEvent;
        }

        private void Pod_SyncFailedEvent(int faildedval)
        {
            UnRegisterEvent();
            // Values 0, 1 and 2 allow a retry, so the fourth failure ends the restore with false.
            // Each retry runs the whole CheckSync attempt loop again.
            if (retryCount <= 2)
            {
                Sleep(2000);
                retryCount++;
                CheckSync();
            }
            else
                Completed(false);
        }

        private bool Pod_SyncCompleteEvent()
        {
            UnRegisterEvent();
            // If sync completes before any sync request arrived, no transfer was started and the
            // restore ends as failed. When a request did arrive, completion comes from the
            // transfer instead.
            if (!isSyncOpened)
            {
                Completed(false);
            }         
            return true;
        }
        /// <summary>
        /// Set by the first sync request; after a sync retry it still reflects that earlier
        /// request.
        /// </summary>
        bool isSyncOpened = false;
        private bool Pod_SendSyncRequestEvent()
        {           
            // Removes itself, so only the first request starts SyncMedia.
            _pod.SendSyncRequestEvent -= Pod_SendSyncRequestEvent;
            CIPodManager.getInstance().GetCIPodByKey(_targetNumber).SyncHandleStep = 1;
            isSyncOpened = true;
            // SyncMedia blocks while it waits for the hash passes, so it runs on its own thread
            // and this handler returns to the pod at once.
            FunctionInvoke.InvokeByThread(() =>
            {
                SyncMedia();
            }, "SyncMedia");
           
            return false;
        }

        private void SyncMedia()
        {
            RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.WaitAnalysisCompleted });
            // Polls every second. Both flags are set even when their pass fails, so this loop ends
            // either way.
            while (!(isBackupMediaPrepareCompleted && isDeviceMediaPrepareCompleted))
            {
                Sleep(1000);
            }
            // From here on, only the transfer's error event can mark the sync as gone wrong.
            _isSyncGoesWrong = false;
            Dictionary<MenuItemCategory, List<object>> newModel = CompareMedia();
            // Queried photos are merged under CAMERAROLLPHOTO. Example: if CompareMedia returned
            // null, a new dictionary holds only them; if the key already exists, they are appended
            // to that list.
            if (_queryPhotoAlbum != null)//查询备份查询出来的结果添加到传输列表中
            {
                if (newModel == null)
                {
                    newModel = new Dictionary<MenuItemCategory, List<object>>();
                    newModel.Add(MenuItemCategory.CAMERAROLLPHOTO, _queryPhotoAlbum);
                }else if (newModel.ContainsKey(MenuItemCategory.CAMERAROLLPHOTO))
                {
                    newModel[MenuItemCategory.CAMERAROLLPHOTO].AddRange(_queryPhotoAlbum);
                }
                else
                {
                    newModel[MenuItemCategory.CAMERAROLLPHOTO] = _queryPhotoAlbum;
                }
            }
            if (newModel != null)
            {
                // If every list is empty, this falls through to the stop-and-complete path below,
                // the same as a null model.
                if (newModel.Sum(p => p.Value.Count) > 0)
                {
                    if (newModel.ContainsKey(MenuItemCategory.CAMERAROLLPHOTO))
                    {
                        // Set only when camera-roll photos are sent, passing true with the .mov
                        // and .mp4 extensions.
                        DeviceManager.Instance.GetDevice(_targetNumber)?.IPod?.SetVideoFormatImportToPhotos(true, new List<string>() { ".mov", ".mp4" });
                    }

                    RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.SyncDeviceMedia });
                    TransmissionAdapter adapter = new TransmissionAdapter(_targetNumber, TransferDataType.iOS, TransferDataType.iOS);

                    adapter.PrepareFileEvent += Adapter_PrepareFileEvent;
                    adapter.ConvertFileEvent += Adapter_ConvertFileEvent;
                    adapter.TransferFileNameEvent += Adapter_TransferFileNameEvent;
                    adapter.TransferErrorEvent += Adapter_TransferErrorEvent;
                    adapter.TransferStartEvent += Adapter_TransferStartEvent;
                    adapter.TransferStepTipEvent += Adapter_TransferStepTipEvent;
                    adapter.TransferProgressEvent += SyncMedaiProgress;
                    adapter.TransferCompleteEvent += Adapter_TransferCompleteEvent;

                    // Returns here; Completed is called later from Adapter_TransferCompleteEvent.
                    adapter.StartTransmission(newModel);
                    return;
                }
            }
            // Nothing to transfer: stops the sync service and reports success.
            CIPodManager.getInstance().GetCIPodByKey(_targetNumber).ManualStopIOS5Service();
            Completed(true);

        }
         

        private void Adapter_TransferCompleteEvent(bool isSuccess)
        {
            // Reports success whatever isSuccess says; transfer problems reach Completed through
            // _isSyncGoesWrong instead. Also turns result recording back on after CompareMedia
            // disabled it.
            ResultDataManager.IsCanRecord = true;
            Completed(true);
        }

        private void SyncMedaiProgress(double progress)
        {
            // Example with 0.15: transfer progress 0 gives 85, and 100 gives 85 + 15 = 100.
            RestoreProgress?.Invoke((1 - _restorePhotoProportion) * 100 + progress * _restorePhotoProportion);
        }

        private void Adapter_TransferStepTipEvent(string obj)
        {
            RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.SyncStepTip, Info = obj });
        }

        private void Adapter_TransferStartEvent()
        {

        }

        private void Adapter_TransferErrorEvent(OperationErrorCode obj)
        {
            // Makes Completed log the failure and keep the cache folder marked as waiting.
            _isSyncGoesWrong = true;
        }

        private void Adapter_TransferFileNameEvent(string obj)
        {
            RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.SyncFileName, CurrentName = obj });
        }

        private void Adapter_PrepareFileEvent(string obj)
        {
            RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.PrepareFileName, CurrentName = obj });
        }

        private void Adapter_ConvertFileEvent(string arg1, double arg2)
        {
            RestoreStep?.Invoke(new RestoreStateModel() { RestoreStep = RestoreStepEnum.ConvertFile, CurrentName = arg1, ConvertProgress = arg2 });
        }
        #endregion

        #region analysis backup Media data
        /// <summary>
        /// Hashes every media file under a backup's media folder and publishes the result to
        /// sourceMedia or targetMedia. The call returns at once; the end of the pass is signalled
        /// only through the prepare flags.
        /// </summary>
        public void AnalyseBackupMediData(string mediaBackupPath,bool isSourceBackup,bool isLoadPhotoLibrary)
        {       
            // Count-1 semaphore. The outer loop acquires it before starting each category's
            // hashing thread, and that thread releases it, so categories are hashed one at a time.
            Semaphore writeMutex = new Semaphore(1,1);
            if (Environment.Is64BitProcess)
            {
                writeMutex = new Semaphore(1, 1);
            }
            FunctionInvoke.InvokeByThread(() => {              
                var mediaPath = GetBackupMediaPath(mediaBackupPath);               
                // Every category, skipped or hashed, increments mediaCounter, so the wait below
                // ends once all categories are accounted for.
                int mediaTotalCount = mediaPath.Count;
                int mediaCounter = 0;
                foreach (var item in mediaPath)
                {
                    // Without the photo library, the PHOTO list is emptied but its key stays in
                    // the dictionary.
                    if(!isLoadPhotoLibrary&&item.Key== MediaType.PHOTO)
                    {
                        item.Value.Clear();
                        Interlocked.Increment(ref mediaCounter);
                        continue;
                    }else if(isLoadPhotoLibrary&isSourceBackup && item.Key == MediaType.CAMERAROLL)
                    {
                        item.Value.Clear();
                        Interlocked.Increment(ref mediaCounter);
                        continue;
                    }
                    // Set once any category is actually hashed, which reserves 15% of the bar for
                    // the sync.
                    _restorePhotoProportion = 0.15;
                    writeMutex.WaitOne();
                    FunctionInvoke.InvokeByThread(() => {                        
                        foreach (var mediaBackup in item.Value)
                        {
                            // MD5 is the only key CompareList uses to treat two files as the same.
                            mediaBackup.MD5 = FileTool.GetFileMD5(mediaBackup.Path);
                            mediaBackup.Extension = mediaBackup.Path.GetExtension();
                        }
                        writeMutex.Release();
                        Interlocked.Increment(ref mediaCounter);
                    }, "PrepareBackupMedia(" + item.Key.ToString() + ")", isBackground: true, error: (err) => {
                        writeMutex.Release();
                        Interlocked.Increment(ref mediaCounter);
                    });
                }
                while (mediaTotalCount != mediaCounter)//等待媒体查询完成
                {
                    Sleep(1000);
                }
                if (isSourceBackup)
                {
                    if(sourceMedia == null)
                    {
                        sourceMedia = mediaPath;
                    }
                    else
                    {
                        //再次备份对数据进行汇总
                        foreach (var item in mediaPath)
                        {
                            // A later source pass only contributes categories the first pass
                            // lacked. Lists for categories already present are not merged.
                            if (!sourceMedia.ContainsKey(item.Key))
                            {
                                sourceMedia.Add(item.Key,item.Value);
                            }
                        }
                    }
                    isBackupMediaPrepareCompleted = true;
                }
                else
                {
                    // The target pass replaces any earlier target result.
                    targetMedia = mediaPath;
                    isDeviceMediaPrepareCompleted = true;
                }
            }, "PrepareBackupMedia",isBackground:true , error: (err) => {
                // The error path still raises the flag, so SyncMedia stops waiting. The media
                // dictionary stays as it was.
                if (isSourceBackup)
                {
                    isBackupMediaPrepareCompleted = true;
                }
                else
                {
                    isDeviceMediaPrepareCompleted = true;
                }
            });
        }

        /// <summary>
        /// Each subfolder whose name parses as an integer becomes that MediaType. For example, a
        /// folder named "abc" is ignored, while "7" and "07" parse alike and share one list.
        /// </summary>
        private Dictionary<MediaType, List<BackupMeida>> GetBackupMediaPath(string backupPath)
        {
            Dictionary<MediaType, List<BackupMeida>> keyValues = new Dictionary<MediaType, List<BackupMeida>>();
            string mediaPath = Path.Combine(backupPath, BackupMedia._mediaFolderName);
            // If the media folder does not exist, the result is an empty dictionary, which means
            // zero categories to hash.
            if (mediaPath.IsExistsFolder())
            {
                string[] childs = Directory.GetDirectories(mediaPath);
                foreach (var childpath in childs)
                {
                    string fileName = Path.GetFileName(childpath);
                    if (int.TryParse(fileName, out int mediatype))
                    {
                        MediaType category = (MediaType)mediatype;
                        List<BackupMeida> data = new List<BackupMeida>();
                        // childpath from GetDirectories already contains mediaPath, and Combine
                        // returns a rooted second path unchanged.
                        var currentDir = Path.Combine(mediaPath, childpath);
                        Directory.GetFiles(currentDir).ToList().ForEach(p => {
                            // The info file holds group data rather than media, so it is left out
                            // here and read below.
                            if(Path.GetFileName(p) ==  BackupMedia._infoName)
                            {
                                return;
                            }
                            BackupMeida backup = new BackupMeida() { Path = p };
                            data.Add(backup);
                        });
                        if (keyValues.ContainsKey(category))
                            keyValues[category].AddRange(data);
                        else
                            keyValues.Add(category, data);
                        // Called for every numeric folder; ReadGroupInfo returns early when the
                        // info file is absent.
                        ReadGroupInfo(category, Path.Combine(currentDir, BackupMedia._infoName));
                    }
                }
            }
            return keyValues;
        }

        /// <summary>
        /// Expects a plist whose root dictionary has a "Groups" array. Each entry needs a non-empty
        /// "Name" and an "Items" array of file names. Example: {Name: "Trip", Items: ["a.jpg", ""]}
        /// yields group Trip with the single child a.jpg; a group with no usable items is dropped.
        /// </summary>
        private void ReadGroupInfo(MediaType category,string configPath)
        {
            if (!configPath.IsExistsFile())
                return;
            var dictionary = PListReadWrite.readPlist(configPath) as Dictionary<string, object>;
            List<object> groups = dictionary?.GetValue<List<object>>("Groups");
            if (groups == null)
                return;
            List<BackupGroup> keyValues = new List<BackupGroup>();
            foreach (var item in groups)
            {
                var group = item as Dictionary<string, object>;
                if (group == null)
                    continue;
                var key = group.GetValue<string>("Name");
                if (key.IsNullOrEmpty())
                    continue;
                BackupGroup backupGroup = new BackupGroup();
                backupGroup.Name = key;
                var value = group.GetValue<List<object>>("Items");
                if(value != null)
                {
                    value.ForEach(name => {
                        if (name == null || name.ToString().IsNullOrEmpty())
                            return;
                        backupGroup.Child.Add(name.ToString());
                    });
                }
              
                if (backupGroup.Child.Count > 0)
                    keyValues.Add(backupGroup);
            }
            if (keyValues.Count > 0)
            {
                // Appends rather than replaces, so groups from the source and target passes for
                // one category are combined, duplicates included.
                if (_backupGroup.ContainsKey(category))
                    _backupGroup[category].AddRange(keyValues);
                else
                    _backupGroup.Add(category, keyValues);
            }
               
        }
        /// <summary>
        /// compare two media,get difference media path.
        /// </summary> 
        private Dictionary<MenuItemCategory, List<object>> CompareMedia()
        {
            // If both are null, SyncMedia transfers only the queried photos, if any.
            if (targetMedia == null && sourceMedia == null)
                return null;
            if (targetMedia != null && sourceMedia != null)
            {
                foreach (var item in sourceMedia)
                {
                    // For a category found only in the source, the source's whole list becomes the
                    // target's list.
                    if (!targetMedia.ContainsKey(item.Key))
                    {
                        targetMedia.Add(item.Key, item.Value);
                        continue;
                    }
                    // Adds to the target list the source items whose hash it lacks.
                    CompareList(item.Value, targetMedia[item.Key]);
                }
            }
            else if (targetMedia == null)
            {
                // With no target result, the source set is transferred as it is.
                targetMedia = sourceMedia;
            }
            else if (sourceMedia == null)
            {
                // With only target media, result recording is turned off;
                // Adapter_TransferCompleteEvent turns it back on.
                ResultDataManager.IsCanRecord = false;
            }
            return CreateTransferModel();
        }
        /// <summary>
        /// compare two list
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        private void CompareList(List<BackupMeida> source,List<BackupMeida> target)
        {
            if (source == null)
                return;
            if (target == null)
            {
                target = source;
                return;
            }
            // Removes from source each item whose MD5 equals a target item's, then appends what
            // remains to target. Example: target [A, B] and source [B2, C], where B2 hashes like
            // B, give source [C] and target [A, B, C]. Both lists change in place, which is how
            // CompareMedia sees the result through targetMedia.
            for (int tar = 0; tar < target.Count; tar++)
            {
                for (int sou = 0; sou < source.Count; sou++)
                {
                    if (target[tar].MD5 == source[sou].MD5)
                    {
                        source.RemoveAt(sou);
                        sou--;
                    }
                }
            }
            target.AddRange(source);
        }

        /// <summary>
        /// create model
        /// </summary>
        private Dictionary<MenuItemCategory, List<object>> CreateTransferModel()
        {
            // Builds one transfer list per menu category from targetMedia. File paths go through
            // DataConvertAdapter, and each item's FileType is set from its MediaType.
            Dictionary<MenuItemCategory, List<object>> keyValues = new Dictionary<MenuItemCategory, List<object>>();
            DataConvertAdapter adapter = DataConvertAdapter.GetInstance();
            List<UniversalMusic> data = null;
            // One list is reused for every category: it is cleared and refilled with that
            // category's paths each round.
            List<object> source = new List<object>();
            foreach (var item in targetMedia)
            {
                source.Clear();
                item.Value?.ForEach(p => source.Add(p.Path));
                switch (item.Key)
                {
                    case MediaType.PHOTO:
                        // Photos are passed as [path, extension] pairs rather than bare paths,
                        // using the extension recorded during hashing.
                        source.Clear();
                        item.Value.ForEach(p=> {
                            source.Add(new List<string>() { p.Path, p.Extension });
                        });
                        var photoAlbum = adapter.ConvertDataToUniversal<UniversalPhotoAlbum, object>(source, TransferDataType.iOS, DataCategory.PHOTO, _targetNumber);                 
                        AnalysisPhotoGroup(keyValues, photoAlbum);
                        break;
                    case MediaType.CAMERAROLL:
                        data = adapter.ConvertDataToUniversal<UniversalMusic, object>(source, TransferDataType.iOS, DataCategory.MUSIC, _targetNumber);
                        if (data != null)
                        {
                            data.ForEach(p => p.FileType = UniversalFileType.VIDEO_LIB);
                            // A plain Add is enough here, as for VOICEMEMO and EBOOK below,
                            // because only one MediaType maps to each of these keys.
                            keyValues.Add(MenuItemCategory.CAMERAROLLVIDEO, data.OfType<object>().ToList());
                        }
                        break;
                    case MediaType.Music:
                    case MediaType.Audiobook:
                    case MediaType.Podcast:
                    case MediaType.ITunesU:
                        data = adapter.ConvertDataToUniversal<UniversalMusic, object>(source, TransferDataType.iOS, DataCategory.MUSIC, _targetNumber);
                        // All four audio kinds end up under PLAYLIST through AnalysisiMusic.
                        AnalysisiMusic(keyValues, data);
                        break;
                    case MediaType.MovieRent:
                    case MediaType.TVShow:
                    case MediaType.Video:
                        data = adapter.ConvertDataToUniversal<UniversalMusic, object>(source, TransferDataType.iOS, DataCategory.MUSIC, _targetNumber);
                        if (data != null)
                        {
                            data.ForEach(p => p.FileType = UniversalFileType.VIDEO);
                            // Several MediaTypes map to VIDEO, so the first creates the list and
                            // the rest extend it. TVSHOW, CINEMA and EBOOK_PDF follow the same
                            // pattern.
                            if (!keyValues.ContainsKey(MenuItemCategory.VIDEO))
                                keyValues.Add(MenuItemCategory.VIDEO, data.OfType<object>().ToList());
                            else
                                keyValues[MenuItemCategory.VIDEO].AddRange(data.OfType<object>().ToList());
                        }

                        break;
                    case MediaType.TVShowVideo:
                    case MediaType.VideoPodcast:
                        data = adapter.ConvertDataToUniversal<UniversalMusic, object>(source, TransferDataType.iOS, DataCategory.MUSIC, _targetNumber);
                        if (data != null)
                        {
                            data.ForEach(p => p.FileType = UniversalFileType.VIDEO_TV);
                            if (!keyValues.ContainsKey(MenuItemCategory.TVSHOW))
                                keyValues.Add(MenuItemCategory.TVSHOW, data.OfType<object>().ToList());
                            else
                                keyValues[MenuItemCategory.TVSHOW].AddRange(data.OfType<object>().ToList());
                        }
                        break;
                    case MediaType.Movie:
                    case MediaType.HomeVideo:
                    case MediaType.MusicVideo:
                        data = adapter.ConvertDataToUniversal<UniversalMusic, object>(source, TransferDataType.iOS, DataCategory.MUSIC, _targetNumber);
                        if (data != null)
                        {
                            data.ForEach(p => 
                            {
                                // Movie items are tagged high definition, while HomeVideo and
                                // MusicVideo are tagged standard; all go under CINEMA.
                                if(item.Key == MediaType.Movie)
                                    p.FileType = UniversalFileType.VIDEO_HIGHDEF;
                                else
                                    p.FileType = UniversalFileType.VIDEO_STANDARD;
                            });
                            if (!keyValues.ContainsKey(MenuItemCategory.CINEMA))
                                keyValues.Add(MenuItemCategory.CINEMA, data.OfType<object>().ToList());
                            else
                                keyValues[MenuItemCategory.CINEMA].AddRange(data.OfType<object>().ToList());
                        }
                        break;
                    case MediaType.VoiceMemos:
                        data = adapter.ConvertDataToUniversal<UniversalMusic, object>(source, TransferDataType.iOS, DataCategory.MUSIC, _targetNumber);
                        if (data != null)
                        {
                            data.ForEach(p => p.FileType = UniversalFileType.VOICE_MEMO);
                            keyValues.Add(MenuItemCategory.VOICEMEMO, data.OfType<object>().ToList());
                        }
                        break;
                    case MediaType.Books:
                        data = adapter.ConvertDataToUniversal<UniversalMusic, object>(source, TransferDataType.iOS, DataCategory.MUSIC, _targetNumber);
                        if (data != null)
                        {
                            data.ForEach(p => p.FileType = UniversalFileType.EBOOK_PPF);
                            keyValues.Add(MenuItemCategory.EBOOK, data.OfType<object>().ToList());
                        }
                        break;
                    case MediaType.PDFBooks:
                    case MediaType.PDFBooksAudio:
                    case MediaType.PDFBooksVideo:
                        data = adapter.ConvertDataToUniversal<UniversalMusic, object>(source, TransferDataType.iOS, DataCategory.MUSIC, _targetNumber);
                        if (data != null)
                        {
                            data.ForEach(p => p.FileType = UniversalFileType.EBOOK_PDF);
                            if (!keyValues.ContainsKey(MenuItemCategory.EBOOK_PDF))
                                keyValues.Add(MenuItemCategory.EBOOK_PDF, data.OfType<object>().ToList());
                            else
                                keyValues[MenuItemCategory.EBOOK_PDF].AddRange(data.OfType<object>().ToList());
                        }
                        break;
                    default:
                        // Other categories are logged and left out of the transfer.
                        Trace.TraceError("caterogy <{0}> does not convert to universal model", item.Key);
                        break;
                }
            }
            return keyValues;
        }
        /// <summary>
        /// analysis photo group
        /// </summary>
        /// <param name="data"></param>
        /// <param name="list"></param>
        private void AnalysisPhotoGroup(Dictionary<MenuItemCategory, List<object>> data, List<UniversalPhotoAlbum> list)
        {
            // A null conversion result adds no CAMERAROLLPHOTO entry at all.
            if (list == null)
                return;
            // Without saved photo groups, the converted albums are sent unchanged.
            if (!_backupGroup.ContainsKey(MediaType.PHOTO))
            {
                List<object> objs = new List<object>();
                list.ForEach(p => objs.Add(p));
                data.Add(MenuItemCategory.CAMERAROLLPHOTO, objs);
                return;
            }
            List<UniversalPhotoAlbum> photoAlbums = new List<UniversalPhotoAlbum>();
            // Each group becomes a new album titled with its name. It takes from the converted
            // albums every photo whose FileName matches one of its entries, and m-- keeps the
            // index on the element that RemoveAt shifts in. Example: group Trip [a.jpg] and album
            // [a.jpg, b.jpg] give Trip [a.jpg] plus the original album [b.jpg].
            foreach (var item in _backupGroup[MediaType.PHOTO])
            {
                UniversalPhotoAlbum photo = new UniversalPhotoAlbum() { Title = item.Name };              
                item.Child.ForEach(child => {
                    foreach (var album in list)
                    {
                        for (int m = 0; m < album.Photos.Count; m++)
                        {
                            if (child == album.Photos[m].FileName)
                            {
                                photo.Photos.Add(album.Photos[m]);
                                album.Photos.RemoveAt(m);
                                m--;
                            }
                        }
                    }
                });
                if (photo.Photos.Count > 0)
                    photoAlbums.Add(photo);
            }
            // Remaining photos stay in their original albums, listed after the group albums;
            // emptied albums are dropped.
            foreach (var item in list)
            {
                if (item.Photos.Count > 0)
                    photoAlbums.Add(item);
            }
            {
                List<object> objs = new List<object>();
                photoAlbums.ForEach(p => objs.Add(p));
                // Added with Add; SyncMedia may later append the queried photos to this entry.
                data.Add(MenuItemCategory.CAMERAROLLPHOTO, objs);
            }          
        }
        /// <summary>
        /// analysis music group
        /// </summary>
        /// <param name="data"></param>
        /// <param name="list"></param>
        private void AnalysisiMusic(Dictionary<MenuItemCategory, List<object>> data, List<UniversalMusic> list)
        {
            if (list == null)
                return;
            var playlists = new List<object>();
            // Only groups saved under MediaType.Music are used, whichever of the four audio kinds
            // is being converted.
            if (!_backupGroup.ContainsKey(MediaType.Music))
            {              
                // Without groups, the bare tracks rather than playlists go into the PLAYLIST list.
                list.ForEach(p => playlists.Add(p));
            }
            else
            {
                List<UniversalPlaylist> sortPlaylists = new List<UniversalPlaylist>();
                foreach (var item in _backupGroup[MediaType.Music])
                {
                    UniversalPlaylist playlist = new UniversalPlaylist() { Title = item.Name };
                    // A track joins the playlist when its file name, taken from its Path, equals a
                    // group entry; it is then removed from list.
                    item.Child.ForEach(childPath => {
                        for (int m = 0; m < list.Count; m++)
                        {
                            if (childPath == Path.GetFileName(list[m].Path))
                            {
                                playlist.Musics.Add(list[m]);
                                list.RemoveAt(m);
                                m--;
                            }
                        }
                    });
                    if (playlist.Musics.Count > 0)
                        sortPlaylists.Add(playlist);
                }
                // Tracks in no group are gathered into one untitled playlist placed last.
                if(list.Count>0)
                {
                    UniversalPlaylist play = new UniversalPlaylist();
                    play.Musics.AddRange(list);
                    sortPlaylists.Add(play);
                }
                sortPlaylists.ForEach(p => playlists.Add(p));
            }
            // Appends because each audio MediaType calls this method and they all share PLAYLIST.
            if(data.ContainsKey(MenuItemCategory.PLAYLIST))
                data[MenuItemCategory.PLAYLIST].AddRange(playlists);
            else
                data.Add(MenuItemCategory.PLAYLIST, playlists);
        }
        #endregion

        #region completed process
        private void Completed(bool ret)
        {
            if (!_isSyncGoesWrong)
            {
                // Deletion runs on a task, so reporting completion does not wait for it.
                FunctionInvoke.InvokeByTaskFactory(()=> {
                    FolderTool.DeleteFolder(_deviceMediaBackupSavePath);//删除记录保存的数据
                });
            }
            else
            {
                WriteError("sync media goes wrong");
                // Keeps the cache folder and marks it through info.plist instead of deleting it.
                RecordSyncFailedMedia();//记录同步失败的信息           
            }
            RestoreComplete?.Invoke(ret);
            // Detaches the reconnect handler, so a later reconnection of the target cannot start
            // CheckSync again.
            DeviceManager.Instance.ConnectedEvent -= Instance_ConnectedEvent;
        }
        /// <summary>
        /// 记录同步失败的信息
        /// </summary>
        private void RecordSyncFailedMedia()
        {
            if (string.IsNullOrEmpty(_deviceMediaBackupSavePath))
                return;
            // The marker holds the device key, the current UTC time and Waiting = true.
            Dictionary<string, object> keyValues = new Dictionary<string, object>()
            {
                {"Device Number",_targetNumber },
                {"Backup Date",DateTime.Now.ToUniversalTime() },
                {"Waiting",true }
            };
            PListReadWrite.writeBinary(keyValues, Path.Combine(_deviceMediaBackupSavePath, "info.plist"));
        }
        #endregion

        #region resume process & skip current thread
        public override void OnThreadPaused()
        {
            // Pause reaches only the photo backup; the restore and sync are not paused from here.
            _backupMedia?.PauseThread();
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            // Skip is passed to both workers. A skipped restore shows up as IsSkip in
            // Restore_Completed.
            _backupOrRestore?.SkipThread(handle);
            _backupMedia?.SkipThread(handle);
        }
        #endregion
    }

}
