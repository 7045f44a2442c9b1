/*
 * Restores a chosen set of phone data onto a connected iPhone in stages that run one after
 * another, each started from the previous stage's completion handler. Restore first sorts the
 * input into three maps: categories sent directly through a TransmissionAdapter, categories
 * converted into backup models for insertion, and media categories to sync. Outside the clone
 * path, direct data is sent first, then the target is backed up, the converted items are built
 * into that backup, the backup is restored, and media is synced last. Each stage owns a share of
 * the overall progress through the proportion fields, and every way out ends in Completed, which
 * acts only once.
 */
using calriVio.Core.Backup.Model;
using calriVio.Core.BackupExecutor;
using calriVio.Service.BackupExecutor.Enum;
using calriVio.Service.BackupExecutor.Model;
using calriVio.Core.CloneMerge;
using calriVio.Core.ErrorCode;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CPod;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Query.iOS.Data.Backup;
using PhoneTrans.RestoreiOS.Enum;
using PhoneTrans.RestoreiOS.Interface;
using PhoneTrans.RestoreiOS.Model;
using PhoneTrans.Transmission;
using PhoneTrans.Transmission.DataConversion;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace PhoneTrans.RestoreiOS
{
    /// <summary>
    /// Drives one restore run per instance; the maps and the completion flag are filled once and
    /// never reset, so a new instance is needed for each run.
    /// </summary>
    public class RestoreiOSData : ThreadControl, IRestoreEvent
    {
        #region field

        /// <summary>
        /// Passed in by the caller; combined with _isLowToHeight it selects the path that restores
        /// the source's own backup instead of backing up the target.
        /// </summary>
        private bool _isClone;
        /// <summary>
        /// True only when both devices are known and the source iOS version is not higher than the
        /// target's, as computed by CheckiOSVersion during InitData.
        /// </summary>
        private bool _isLowToHeight;

        private string _sourceNumber;
        private TransferDataType _fromType;
        private string _targetNumber;
        /// <summary>
        /// Starts as a fresh folder under the application cache; it is later replaced by the real
        /// backup path, and Completed deletes the folder it holds at the end unless that folder is
        /// the source's real backup.
        /// </summary>
        private string _backupSaveFolderPath;

        /// <summary>
        /// Key handed to QueryBackup to switch a source backup's manifest before a restore and back
        /// again afterwards.
        /// </summary>
        private string _sourceBackupQueryKey;
        private BackupOrRestoreDevice _backupOrRestore;

        private RestoreiOSFromBackup _restoreiOSFromBackup;
        private TransmissionAdapter _transmissionAdapter;

        /// <summary>
        /// Categories sent straight through TransmissionAdapter rather than inserted into a backup;
        /// AnalysisData checks every input key against this list.
        /// </summary>
        private List<MenuItemCategory> _infoCategory;
        /// <summary>
        /// Direct-transfer categories, each kept only if its list has at least one item.
        /// </summary>
        Dictionary<MenuItemCategory, List<object>> _infoData;
        /// <summary>
        /// Converted backup models by category; every category not handled directly or as media
        /// gets an entry here, even when it ends up empty.
        /// </summary>
        Dictionary<MenuItemCategory, List<object>> _insertData;
        /// <summary>
        /// Media categories with at least one item, synced by SyncMedia as the last stage.
        /// </summary>
        Dictionary<MenuItemCategory, List<object>> _syncData;

        /// <summary>
        /// Shares of the whole progress given to each stage; stages that don't run keep a share of
        /// 0, and Restore or RestoreOtherData sets them so the shares add up to 1.
        /// </summary>
        private double _restoreInfoProportion;
        private double _backupProportion;
        private double _insertDataBaseProportion;
        private double _restoreBackupProportion;
        private double _syncPhotoProportion;

        /// <summary>
        /// When set, backup building and restore both work from this source backup instead of from
        /// the converted items in _insertData.
        /// </summary>
        private string _sourceRealBackupPath;
        private string _sourcePassword;
        private string _sourceBackupPath;
        private object _sourceDescription;

        public event Action<double> RestoreProgress;
        public event Action<OperationErrorCode> RestoreError;
        public event Action<bool> RestoreComplete;
        /// <summary>
        /// 还原信息类，如联系人、短信等
        /// </summary>
        public event Action<MenuItemCategory> RestoreCategory;
        /// <summary>
        /// Reports which stage is running and, for file work, the current name or tip; the
        /// backup-restore worker's steps are forwarded through it as well.
        /// </summary>
        public event Action<RestoreStateModel> RestoreStep;

        #endregion


        #region 构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="from">源类型</param>
        /// <param name="targetNumber">目标手机KEY值</param>
        /// <param name="isClone">是否为新机还原</param>
        public RestoreiOSData(TransferDataType from, string targetNumber, bool isClone)
        {
            // Only the target key is stored, so _sourceNumber stays null, CheckiOSVersion returns
            // false, and the clone path can never be chosen from this constructor.
            _targetNumber = targetNumber;
            _fromType = from;
            _isClone = isClone;
            InitData();
        }

        public RestoreiOSData(TransferDataType from, string sourceNumber, string targetNumber, bool isClone, string password)
        {
            _sourceNumber = sourceNumber;
            _targetNumber = targetNumber;
            _fromType = from;
            _isClone = isClone;
            // The password is used only on the clone path; Restore clears it on every other path.
            _sourcePassword = password;
            InitData();
        }

        /// <summary>
        /// Sets up the category lists, maps and backup folder, and subscribes to device
        /// disconnects; the subscription is removed in RestoreBackup or Completed.
        /// </summary>
        private void InitData()
        {
            _infoCategory = new List<MenuItemCategory>()
            {
                MenuItemCategory.AllContacts, //联系人
                MenuItemCategory.NoteBooks, //备忘录
                MenuItemCategory.Notification //记事本
            };
            // The version check runs only for an iOS source; for any other source _isLowToHeight
            // stays false.
            if (_fromType == TransferDataType.IOS)
            {
                _isLowToHeight = CheckiOSVersion();
            }
            _infoData = new Dictionary<MenuItemCategory, List<object>>();
            _insertData = new Dictionary<MenuItemCategory, List<object>>();
            _syncData = new Dictionary<MenuItemCategory, List<object>>();
            // Asks FolderTool for a usable path under the cache's "Restore" folder; this path is
            // used as the backup target unless replaced later.
            _backupSaveFolderPath = FolderTool.GetAvailablePath(Path.Combine(ApplicationTool.GetApplicationCachePath(), "Restore"), true);

            // Subscribes to the shared DeviceManager so that losing the target mid-run ends the
            // run with an error.
            DeviceManager.Instance.DisconnectEvent += Instance_DisconnectEvent;
        }

        /// <summary>
        /// 检查iOS版本，需要还原原生文件至高版本时需要走最新的路线
        /// </summary>
        /// <returns></returns>
        private bool CheckiOSVersion()
        {
            // Without both keys the devices can't be compared, so the clone path is ruled out.
            if (string.IsNullOrEmpty(_sourceNumber) || string.IsNullOrEmpty(_targetNumber))
            {
                return false;
            }
            DeviceBox targetDevice = DeviceManager.Instance.GetDevice(_targetNumber);
            DeviceBox sourceDevice = DeviceManager.Instance.GetDevice(_sourceNumber);
            // Equal versions count too, e.g. source 13.5 and target 13.5 returns true, while
            // source 14.0 and target 13.5 returns false.
            return sourceDevice.Version <= targetDevice.Version;
        }
        /// <summary>
        /// 目标设备服务端断开
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void Instance_DisconnectEvent(ConnectedDeviceType arg1, string arg2)
        {
            // Other devices, or non-iOS devices with the same key, are ignored.
            if (arg1 == ConnectedDeviceType.iOS && arg2 == _targetNumber)
            {
                // Clearing the key makes BackupDevice, InsertDataToDataBase and RestoreBackup stop
                // at their empty-key check if they run after this.
                this._targetNumber = "";
                this.RestoreError?.Invoke(OperationErrorCode.DeviceService_ServerDisconnect);
                // Completed ignores any later calls, so stages that fail afterwards will not
                // report completion a second time.
                this.Completed(false);
            }
        }
        #endregion

        #region operation

        /// <summary>
        /// 还原数据; 传递原生目录，用于判断原生文件还原
        /// </summary>
        /// <param name="data"></param>
        /// <param name="sourceReadlPath"></param>
        public void Restore(Dictionary<MenuItemCategory, List<object>> data, string sourceReadlPath, string sourceBackupPath, object sourceDescrypt,string sourceBackupQueryKey)
        {
            // Stores the source backup details that the clone path and InsertDataToDataBase read,
            // then runs the normal restore.
            _sourceBackupQueryKey = sourceBackupQueryKey;
            _sourceRealBackupPath = sourceReadlPath;
            _sourceBackupPath = sourceBackupPath;
            _sourceDescription = sourceDescrypt;
            Restore(data);
        }

        /// <summary>
        /// 还原数据
        /// </summary>
        /// <param name="data"></param>
        public void Restore(Dictionary<MenuItemCategory, List<object>> data)
        {
            // Every exception thrown synchronously here, including a failed cast during
            // conversion, ends the run with CommonError and a failed completion.
            try
            {
                RestoreStep?.Invoke(new RestoreStateModel
                {
                    RestoreStep = RestoreStepEnum.AnalysisData
                });
                // Must run before any proportion is computed, because the shares depend on which
                // maps are empty.
                AnalysisData(data);

                // Clone path: no target backup is made and nothing is inserted, so only the
                // restore and media shares are non-zero; with media present that is 0.1 for sync
                // and 1 − 0.1 = 0.9 for the restore.
                if (_isLowToHeight && _isClone)
                {
                    _syncPhotoProportion = _syncData.Count > 0 ? 0.1 : 0;
                    _restoreBackupProportion = 1 - _restoreInfoProportion - _backupProportion - _insertDataBaseProportion - _syncPhotoProportion;
                    // The source's real backup folder becomes the working folder, so RestoreBackup
                    // passes it as the backup folder argument.
                    FolderTool.DeleteFolder(_backupSaveFolderPath);
                    _backupSaveFolderPath = _sourceRealBackupPath;
                    // For a target on iOS 14 or later the source manifest is switched first;
                    // Restore_Completed always calls the matching RestoreManifestToOriginal with
                    // the same key.
                    if (DeviceManager.Instance.GetDevice(_targetNumber).Version.Major >= 14)
                    {
                        QueryBackup.Instance.EncryptManifestToReal(_sourceBackupQueryKey);
                    }
                    RestoreBackup();
                }
                else
                {
                    // The password is meaningful only on the clone path, so it is cleared before
                    // RestoreBackup can pass it on.
                    _sourcePassword = "";
                    _restoreInfoProportion = _infoData.Count > 0 ? 0.1 : 0;
                    // RestoreInfoData returns only after its transmission finishes, so direct data
                    // is always sent before the target backup starts.
                    RestoreInfoData();
                    RestoreOtherData();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("restore fialed: " + ex.Message);
                RestoreError?.Invoke(OperationErrorCode.CommonError);
                Completed(false);
            }
        }


        /// <summary>
        /// 数据解析分类
        /// </summary>
        /// <param name="data"></param>
        private void AnalysisData(Dictionary<MenuItemCategory, List<object>> data)
        {
            // Totals the converted items only; direct and media items are not counted here.
            int count = 0;
            List<object> insertItems;
            //数据分类,对传输数据进行分类,直接信息数据传输与插入类信息
            foreach (var item in data)
            {
                // Direct categories with a null or empty list are dropped.
                if (_infoCategory.Contains(item.Key))
                {
                    if (item.Value?.Count > 0)
                    {
                        _infoData.Add(item.Key, item.Value);
                    }
                }
                else
                {
                    // A new list for each category, so each key in _insertData gets its own list.
                    insertItems = new List<object>();
                    switch (item.Key)//插入到数据库
                    {
                        case MenuItemCategory.Audios://音乐，视频
                        case MenuItemCategory.Videos:
                        case MenuItemCategory.TonesRingtone:
                        case MenuItemCategory.Books:
                        case MenuItemCategory.Realtones: //铃声
                        case MenuItemCategory.Movies:
                        case MenuItemCategory.TVShows:
                        case MenuItemCategory.VideoPodcasts:
                        case MenuItemCategory.PodcastVideos:
                            if (item.Value?.Count > 0)
                            {
                                _syncData.Add(item.Key, item.Value);
                            }
                            // continue skips the add to _insertData below, so media categories
                            // never appear in that map.
                            continue;
                        case MenuItemCategory.SMS://短信 
                            // Each item is cast to the universal type for its category and
                            // converted; a failed cast throws and is caught in Restore, and a null
                            // conversion result is dropped without error.
                            item.Value?.ForEach(p =>
                            {
                                SMSChatModel model = DataConvertAdapter.GetInstance().ConvertUniversalToData<SMSChatModel, UniversalMessage>((UniversalMessage)p, TransferDataType.iOSBackup, DataCategory.ChatSms, "");
                                if (model != null)
                                {
                                    insertItems.Add(model);
                                }
                            });
                            break;
                        case MenuItemCategory.StickyNotes:
                            item.Value?.ForEach(p =>
                            {
                                NoteFolderModel model = DataConvertAdapter.GetInstance().ConvertUniversalToData<NoteFolderModel, UniversalNoteGroup>((UniversalNoteGroup)p, TransferDataType.iOSBackup, DataCategory.Note, "");
                                if (model != null)
                                {
                                    insertItems.Add(model);
                                }
                            });
                            break;
                        case MenuItemCategory.CallHistory://通话记录
                            item.Value?.ForEach(p =>
                            {
                                CallHistoryGroupModel model = DataConvertAdapter.GetInstance().ConvertUniversalToData<CallHistoryGroupModel, UniversalCallHistory>((UniversalCallHistory)p, TransferDataType.iOSBackup, DataCategory.CallHistory, "");
                                if (model != null)
                                {
                                    insertItems.Add(model);
                                }
                            });
                            break;
                        case MenuItemCategory.Calendar://日程表  
                            item.Value?.ForEach(p =>
                            {
                                CalendarModel model = DataConvertAdapter.GetInstance().ConvertUniversalToData<CalendarModel, UniversalCalendar>((UniversalCalendar)p, TransferDataType.iOSBackup, DataCategory.Calendar, "");
                                if (model != null)
                                {
                                    insertItems.Add(model);
                                }
                            });
                            break;
                        case MenuItemCategory.Reminders://提醒 
                            item.Value?.ForEach(p =>
                            {
                                CalendarModel model = DataConvertAdapter.GetInstance().ConvertUniversalToData<CalendarModel, UniversalCalendar>((UniversalCalendar)p, TransferDataType.iOSBackup, DataCategory.Reminder, "");
                                if (model != null)
                                {
                                    insertItems.Add(model);
                                }
                            });
                            break;
                        case MenuItemCategory.Safari:
                            item.Value?.ForEach(p =>
                            {
                                SafariHistoryModel model = DataConvertAdapter.GetInstance().ConvertUniversalToData<SafariHistoryModel, UniversalSafariHistory>((UniversalSafariHistory)p, TransferDataType.iOSBackup, DataCategory.History, "");
                                if (model != null)
                                {
                                    insertItems.Add(model);
                                }
                            });
                            break;
                        case MenuItemCategory.FavoriteSafari:
                            item.Value?.ForEach(p =>
                            {
                                BookmarkModel model = DataConvertAdapter.GetInstance().ConvertUniversalToData<BookmarkModel, UniversalBookmark>((UniversalBookmark)p, TransferDataType.iOSBackup, DataCategory.Bookmark, "");
                                if (model != null)
                                {
                                    insertItems.Add(model);
                                }
                            });
                            break;
                        case MenuItemCategory.VoiceMail: 
                            item.Value?.ForEach(p =>
                            {
                                VoiceMailModel model = DataConvertAdapter.GetInstance().ConvertUniversalToData<VoiceMailModel, UniversalVoiceMail>((UniversalVoiceMail)p, TransferDataType.iOSBackup, DataCategory.VoiceMail, "");
                                if (model != null)
                                {
                                    insertItems.Add(model);
                                }
                            });
                            break;
                        // Unsupported categories are logged and still get an empty entry in
                        // _insertData, so they count toward its Count.
                        default:
                            this.WriteDBUGWarning($"the category of <{item.Key}> is not support to insert to backup");
                            break;
                    }
                    // For example, 3 converted messages and 2 converted calendar entries give a
                    // count of 5.
                    count += insertItems.Count;

                    _insertData.Add(item.Key, insertItems);
                }
            }
            // Adds this run's converted item total to the shared result counter.
            ResultDataManager.Instance.AddTotalCount(count);
        }

        /// <summary>
        /// 还原信息数据
        /// </summary>
        private void RestoreInfoData()
        {
            // Nothing to send, so the info share set in Restore is 0 and this stage is skipped.
            if (_infoData.Count == 0)
            {
                return;
            }
            // A separate adapter from _transmissionAdapter; it lives only for this call and is not
            // reached by OnCurretnThreadSkiped.
            TransmissionAdapter transmission = new TransmissionAdapter(_sourceNumber, _targetNumber, _fromType, TransferDataType.IOS);
            transmission.TransferProgressEvent += _transmission_TransferProgressEvent;
            transmission.TransferCategoryEvent += _transmission_TransferCategoryEvent;
            transmission.TransferFileNameEvent += _transmission_TransferFileNameEvent;

            // The second argument is true exactly when this is not a clone restore.
            transmission.StartTransmission(_infoData, _isClone == false);

            transmission.TransferProgressEvent -= _transmission_TransferProgressEvent;
            transmission.TransferCategoryEvent -= _transmission_TransferCategoryEvent;
        }

        private void _transmission_TransferFileNameEvent(string obj)
        {
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.RestoreInfoDataName,
                CurrentName = obj
            });
        }

        private void _transmission_TransferCategoryEvent(MenuItemCategory obj)
        {
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.RestoreInfoData,
                CurrentCategory = obj
            });
        }

        private void _transmission_TransferProgressEvent(double progress)
        {
            // Scales the adapter's progress by the info share; with a share of 0.1, an adapter
            // progress of 50 reports 5.
            RestoreProgress?.Invoke(progress * _restoreInfoProportion);
        }

        /// <summary>
        /// 还原其他数据
        /// </summary>
        private void RestoreOtherData()
        {

            // With nothing to insert there is no backup or restore stage, so media takes all the
            // remaining share: with info data present that is 1 − 0.1 = 0.9.
            if (_insertData.Count == 0)
            {
                _syncPhotoProportion = 1 - _restoreInfoProportion;
                SyncMedia();
                return;
            }
            // Example with info, insert and media data all present: info 0.1, backup 0.25, insert
            // 0.15, media 0.1, leaving 1 − 0.1 − 0.25 − 0.15 − 0.1 = 0.4 for restoring the backup.
            _insertDataBaseProportion = _insertData.Count > 0 ? 0.15 : 0;
            _syncPhotoProportion = _syncData.Count > 0 ? 0.1 : 0;
            _backupProportion = 0.25;
            _restoreBackupProportion = 1 - _restoreInfoProportion - _backupProportion - _insertDataBaseProportion - _syncPhotoProportion;
            //备份设备
            BackupDevice();
        }

        /// <summary>
        /// 备份设备
        /// </summary>
        private void BackupDevice()
        {
            // Every stage start checks the thread, skip state and target key, so a skip or
            // disconnect that happened earlier ends the run here with a failed completion.
            base.CheckThread();
            if (IsSkip || StringExtension.IsNullOrEmpty(_targetNumber))
            {
                Completed(false);
                return;
            }

            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.BackupTargetDevice
            });
            // The backup is made of the target device itself into _backupSaveFolderPath; its
            // result arrives in Backup_Completed.
            IPod ipod = CIPodManager.getInstance().GetCIPodByKey(_targetNumber);
            _backupOrRestore = new BackupOrRestoreDevice(ipod.iPhoneObject, BackupExcuteType.BackupIphone, _backupSaveFolderPath);
            _backupOrRestore.Progress += Backup_Progress;
            // Adds the RestoreError handlers attached at this moment directly, so backup errors
            // reach those callers without passing through this class.
            _backupOrRestore.Error += RestoreError;
            _backupOrRestore.Completed += Backup_Completed;
            _backupOrRestore.Backup();
        }

        /// <summary>
        /// Unsubscribes first so that this backup object raises nothing further into this run.
        /// </summary>
        private void Backup_Completed(BackupEventArgs args)
        {
            _backupOrRestore.Progress -= Backup_Progress;
            _backupOrRestore.Error -= RestoreError;
            _backupOrRestore.Completed -= Backup_Completed;
            if (args.Result && !IsSkip)
            {
                // The path from the backup result replaces the working folder, so the restore and
                // the final cleanup both use the backup actually made.
                _backupSaveFolderPath = args.BackupPath;
                // Insertion runs synchronously and the restore starts right after it on the same
                // thread, unless the insert step itself ended the run.
                InsertDataToDataBase(args.BackupPath, new CancellationTokenSource());
                RestoreBackup();
            }
            else
            {
                Completed(false);
            }
        }

        private void Backup_Progress(double progress)
        {
            // Starts after the info share: with info 0.1 and backup 0.25, a backup progress of 0
            // reports 10 and a progress of 100 reports 10 + 25 = 35.
            RestoreProgress?.Invoke(_restoreInfoProportion * 100 + progress * _backupProportion);
        }

        /// <summary>
        /// 插入至备份库
        /// </summary>
        /// <param name="backupPath"></param>
        private void InsertDataToDataBase(string backupPath, CancellationTokenSource cancellationToken)
        {
            // The step is reported before the skip check, so callers may see this step even when
            // the run then stops.
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.InsertDataBase,
            });
            base.CheckThread();
            if (IsSkip || StringExtension.IsNullOrEmpty(_targetNumber))
            {
                Completed(false);
                return;
            }
            // Keeps a copy of the backup's Manifest.db as Manifest-1.db under the error-log folder
            // before the builder runs.
            string oldDbPath = StringExtension.Combine(backupPath, "Manifest.db");
            string newDbPath = StringExtension.Combine(ApplicationTool.GetErrorLogPath(), "Manifest-1.db");
            FileTool.CopyFile(oldDbPath, newDbPath);

            IPod ipod = CIPodManager.getInstance().GetCIPodByKey(_targetNumber);
            // The clone flag is passed to the builder; the build finishes before this method
            // returns.
            iOSBackupBuilder builder = new iOSBackupBuilder(_isClone);
            builder.Progress += InsertDataBaseProgress;
            // With a source backup path, content is built from that source backup; otherwise the
            // converted items in _insertData are written into the target backup.
            if (!StringExtension.IsNullOrEmpty(_sourceRealBackupPath))
            {
                builder.StartBuild(_sourceRealBackupPath, _sourceBackupPath, _sourceDescription, backupPath, cancellationToken);
            }
            else
            {
                builder.StartBuild(_insertData, backupPath);
            }
            builder.Progress -= InsertDataBaseProgress;
        }

        private void InsertDataBaseProgress(double progress)
        {
            // Continues from the backup stage: with shares 0.1, 0.25 and 0.15, insert progress 0
            // reports 35 and progress 100 reports 35 + 15 = 50.
            RestoreProgress?.Invoke((_restoreInfoProportion + _backupProportion) * 100 + progress * _insertDataBaseProportion);
        }

        /// <summary>
        /// 还原备份
        /// </summary>
        private void RestoreBackup()
        {
            base.CheckThread();
            if (IsSkip || StringExtension.IsNullOrEmpty(_targetNumber))
            {
                Completed(false);
                return;
            }

            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.RestoreBackup
            });
            // From this point a target disconnect no longer ends the run through
            // Instance_DisconnectEvent; the restore worker reports its own errors.
            DeviceManager.Instance.DisconnectEvent -= Instance_DisconnectEvent;
            _restoreiOSFromBackup = new RestoreiOSFromBackup(_targetNumber);
            _restoreiOSFromBackup.RestoreProgress += Restore_Progress;
            _restoreiOSFromBackup.RestoreError += RestoreError;
            _restoreiOSFromBackup.RestoreStep += RestoreStep;
            _restoreiOSFromBackup.RestoreComplete += Restore_Completed;
            // Without a source backup path, the target's own modified backup is restored;
            // otherwise the source backup is restored with its query key, working folder and
            // password.
            if (StringExtension.IsNullOrEmpty(_sourceRealBackupPath))
            {
                _restoreiOSFromBackup.RestoreBackup(_backupSaveFolderPath, _isClone == false);
            }
            else
            {
                _restoreiOSFromBackup.RestoreBackup(_sourceRealBackupPath, _sourceBackupQueryKey, _backupSaveFolderPath, _sourcePassword);
            }
        }

        /// <summary>
        /// Detaches from the worker, switches the source manifest back, and moves on to media only
        /// if the restore succeeded and was not skipped.
        /// </summary>
        private void Restore_Completed(bool result)
        {
            _restoreiOSFromBackup.RestoreProgress -= Restore_Progress;
            _restoreiOSFromBackup.RestoreError -= RestoreError;
            _restoreiOSFromBackup.RestoreStep -= RestoreStep;
            _restoreiOSFromBackup.RestoreComplete -= Restore_Completed;

            // Runs whether the restore succeeded or not, pairing with EncryptManifestToReal in
            // Restore.
            QueryBackup.Instance.RestoreManifestToOriginal(_sourceBackupQueryKey);
            if (result && !IsSkip)
            {
                SyncMedia();
            }
            else
            {
                Completed(false);
            }
        }

        private void Restore_Progress(double progress)
        {
            // Builds on the earlier stages: with shares 0.1, 0.25, 0.15 and 0.4, restore progress
            // 0 reports 50 and progress 100 reports 50 + 40 = 90.
            RestoreProgress?.Invoke((_restoreInfoProportion + _backupProportion + _insertDataBaseProportion) * 100 + progress * _restoreBackupProportion);
        }

        /// <summary>
        /// 同步多媒体
        /// </summary>
        private void SyncMedia()
        {
            // Runs even when _syncData is empty; the adapter's complete event is the only place
            // where the run reports success.
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.SyncStep,
            });
            // Uses the constructor without a source key, so media are sent from the given data to
            // the target only.
            _transmissionAdapter = new TransmissionAdapter(_targetNumber, _fromType, TransferDataType.IOS);
            _transmissionAdapter.PrepareFileEvent += _transmissionAdapter_PrepareFileEvent;
            _transmissionAdapter.ConvertFileEvent += _transmissionAdapter_ConvertFileEvent;
            _transmissionAdapter.TransferStartEvent += _transmissionAdapter_TransferStartEvent;
            _transmissionAdapter.TransferFileNameEvent += _transmissionAdapter_TransferFileNameEvent;
            _transmissionAdapter.TransferProgressEvent += _transmissionAdapter_TransferProgressEvent;
            _transmissionAdapter.TransferStepTipEvent += _transmissionAdapter_TransferStepTipEvent;
            _transmissionAdapter.TransferStepFileTipEvent += _transmissionAdapter_TransferStepFileTipEvent;
            _transmissionAdapter.TransferErrorEvent += _transmissionAdapter_TransferErrorEvent;
            _transmissionAdapter.TransferCompleteEvent += _transmissionAdapter_TransferCompleteEvent;
            _transmissionAdapter.StartTransmission(_syncData);
        }

        /// <summary>
        /// Always completes with true, whatever isSuccess holds; failures have already been
        /// forwarded through the error event.
        /// </summary>
        private void _transmissionAdapter_TransferCompleteEvent(bool isSuccess)
        {
            _transmissionAdapter.PrepareFileEvent -= _transmissionAdapter_PrepareFileEvent;
            _transmissionAdapter.ConvertFileEvent -= _transmissionAdapter_ConvertFileEvent;
            _transmissionAdapter.TransferStartEvent -= _transmissionAdapter_TransferStartEvent;
            _transmissionAdapter.TransferFileNameEvent -= _transmissionAdapter_TransferFileNameEvent;
            _transmissionAdapter.TransferProgressEvent -= _transmissionAdapter_TransferProgressEvent;
            _transmissionAdapter.TransferStepTipEvent -= _transmissionAdapter_TransferStepTipEvent;
            _transmissionAdapter.TransferStepFileTipEvent -= _transmissionAdapter_TransferStepFileTipEvent;
            _transmissionAdapter.TransferErrorEvent -= _transmissionAdapter_TransferErrorEvent;
            _transmissionAdapter.TransferCompleteEvent -= _transmissionAdapter_TransferCompleteEvent;
            this.Completed(true);
        }

        /// <summary>
        /// Logs and forwards media errors without ending the run; completion still comes from the
        /// complete event.
        /// </summary>
        private void _transmissionAdapter_TransferErrorEvent(OperationErrorCode obj)
        {
            Trace.TraceError($"sync media failed: {obj}");
            RestoreError?.Invoke(obj);
        }

        private void _transmissionAdapter_TransferStepTipEvent(string obj)
        {
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.SyncStepTip,
                Info = obj,
            });
        }

        private void _transmissionAdapter_TransferStepFileTipEvent(string arg1, string arg2)
        {
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.SyncStepFileTip,
                Info = arg1,
                CurrentName = arg2
            });
        }

        private void _transmissionAdapter_TransferProgressEvent(double progress)
        {
            // Media take the last share: with shares summing to 0.9 before it and 0.1 for media,
            // progress 100 reports 90 + 10 = 100.
            RestoreProgress?.Invoke((_backupProportion + _insertDataBaseProportion + _restoreBackupProportion + _restoreInfoProportion) * 100 + (progress * _syncPhotoProportion));
        }

        private void _transmissionAdapter_TransferFileNameEvent(string obj)
        {
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.SyncFileName,
                CurrentName = obj,
            });
        }

        private void _transmissionAdapter_TransferStartEvent()
        {
        }

        private void _transmissionAdapter_ConvertFileEvent(string arg1, double arg2)
        {
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.ConvertFile,
                CurrentName = arg1,
                ConvertProgress = arg2
            });
        }

        private void _transmissionAdapter_PrepareFileEvent(string obj)
        {
            RestoreStep?.Invoke(new RestoreStateModel
            {
                RestoreStep = RestoreStepEnum.PrepareFileName,
                CurrentName = obj,
            });
        }

        /// <summary>
        /// Set by the first Completed call; it keeps the cleanup and the RestoreComplete event to
        /// once per instance.
        /// </summary>
        bool isCompleteExcuted;
        private readonly object _completeLock = new object();
        /// <summary>
        /// 还原完成
        /// </summary>
        private void Completed(bool result)
        {
            lock (_completeLock)
            {
                if (isCompleteExcuted)
                {
                    return;
                }
                isCompleteExcuted = true;
            }
            // Unsubscribes again because some paths reach this method without passing through
            // RestoreBackup.
            DeviceManager.Instance.DisconnectEvent -= Instance_DisconnectEvent;
            //删除相关文件
            string folderToDelete = _backupSaveFolderPath;
            if (folderToDelete != _sourceRealBackupPath)
            {
                FunctionInvoke.InvokeByThread(() =>
                {
                    // The working folder is deleted on another thread, so RestoreComplete may fire
                    // before the deletion has finished.
                    FolderTool.DeleteFolder(folderToDelete);
                });
            }

            RestoreComplete?.Invoke(result);

        }
        #endregion

        #region ThreadControl
        /// <summary>
        /// Passes a skip on to whichever long-running worker has been created; workers not yet
        /// created are skipped by the null checks.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            _backupOrRestore?.SkipThread(handle);
            _restoreiOSFromBackup?.SkipThread(handle);
            _transmissionAdapter?.SkipThread(handle);
        }
        /// <summary>
        /// Pausing has no effect on a running restore.
        /// </summary>
        public override void OnThreadPaused()
        {
        }
        #endregion
    }
}
