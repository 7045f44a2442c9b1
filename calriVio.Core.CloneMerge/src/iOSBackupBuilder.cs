/*
 * Builds a target iOS backup either by inserting caller-supplied items category by category or by
 * cloning or merging database records from a source backup. StartBuild reads each backup's
 * Info.plist into an iOSDataModel and opens an iOSDbFactory for each side. The list-based overload
 * then runs InsertData and StartInsert, while the path-based overload runs CloneData or MergeData,
 * which lead into CopySelectedDb and the per-category Copy methods. Each category pairs a DAL over
 * the target database (and the source one when copying) with a RecoverDetailBase, and the counts
 * are summed in ResultDataManager. Insert progress is rescaled into one 0–100 figure through the
 * shared fields _cacheProgress, _partCount and _intervalProgress, which InsertData must set before
 * any insert runs.
 */
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.DataExtract;
using calriVio.Core.BackupDecryption;
using calriVio.Core.CloneMerge.iOSDbRecoveryData;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.Alarm;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.CallHistory;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.SafariHistory;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.SystemFile;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.Note;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.Reminder;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.VoiceMail;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.Bookmark;
using calriVio.Core.CloneMerge.iOSDbRecoveryData.Message;
using calriVio.DB.iOSDbManage;
using calriVio.Utilities;
using calriVio.Utilities.AssemblyLoader;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
using PhoneTrans.Enums;
using PhoneTrans.Enums.Backup;
using PhoneTrans.Enums.DeviceData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using calriVio.Core.Backup;
using ManifestModel = calriVio.Core.Backup.Model.ManifestModel;

namespace calriVio.Core.CloneMerge
{
    /// <summary>
    /// Drives one build run; its fields for both sides' models and factories are filled by
    /// StartBuild, so the private helpers depend on StartBuild having run first.
    /// </summary>
    public class iOSBackupBuilder
    {
        bool _isClone;
        iOSDbFactory _sourceDeviceManager;
        iOSDbFactory _targetDeviceManager;
        iOSDataModel _sourceDeviceDb;//源设备信息，从Info.plist中获取
        iOSDataModel _targetDeviceDb;
        /// <summary>
        /// Ordered category list filled by GetAllDbCategory; CopySelectedDb walks it in this order.
        /// </summary>
        List<BackupDataEnum> _selectedDbs;
        /// <summary>
        /// Apps whose document domains are copied during CloneHighToLow; when null or empty, the
        /// app copy step does nothing.
        /// </summary>
        List<ApplicationItemModel> CouldTransferAppItems;
        /// <summary>
        /// Set in the path-based StartBuild and read only by CloneData to pick a branch.
        /// </summary>
        bool _isHighToLow;//iOS高版本往低版本合并数据

        /// <summary>
        /// Progress already finished by earlier categories, on the same 0–100 scale as
        /// _intervalProgress; each completed insert adds one interval.
        /// </summary>
        public double _cacheProgress = 0;
        /// <summary>
        /// Share of the 0–100 range owned by one category; for example, 4 categories give 25.
        /// </summary>
        double _intervalProgress;
        /// <summary>
        /// Fraction owned by one category (1 / category count), used to scale each category's
        /// progress value.
        /// </summary>
        double _partCount;
        public CancellationTokenSource _cancellationToken { get; set; }
        public event Action<double> Progress;
        /// <summary>
        /// Hands the same cancellation source to the ManifestManage singleton, so the builder and
        /// the singleton observe one token.
        /// </summary>
        public iOSBackupBuilder(bool isClone)
        {
            this._isClone = isClone;
            _cancellationToken = new CancellationTokenSource();
            ManifestManage.Instence.CancellationToken = _cancellationToken;
        }


        /// <summary>
        /// Inserts caller-supplied items into the backup at targetPath. No source model or factory
        /// is created, so only the Insert* helpers, which read the target fields, can run here.
        /// Always returns true; per-category outcomes go to ResultDataManager.
        /// </summary>
        public bool StartBuild(Dictionary<MenuItemCategory, List<object>> data, string targetPath)
        {
            _targetDeviceDb = CreateDataModel(targetPath);
            _targetDeviceManager = new iOSDbFactory(targetPath, true);
            InsertData(data);
            _targetDeviceManager.CloseDb();
            return true;
        }

        /// <summary>
        /// sourceRealPath is the original source backup folder, and sourcePath is the folder
        /// queried and decrypted into. Always returns true; outcomes are recorded in
        /// ResultDataManager.
        /// </summary>
        public bool StartBuild(string sourceRealPath, string sourcePath, object sourceDescrption, string targetPath, CancellationTokenSource cancellationToken)
        {
            if (cancellationToken != null)
            {
                _cancellationToken = cancellationToken;
                ManifestManage.Instence.CancellationToken = cancellationToken;
            }
            // Fixed category mask. Alarm is not in it, so GetAllDbCategory never selects alarms on
            // this path.
            BackupDataEnum target = BackupDataEnum.Message | BackupDataEnum.Contacts | BackupDataEnum.Notes | BackupDataEnum.CallHistory
                | BackupDataEnum.Calendars | BackupDataEnum.VoiceMail | BackupDataEnum.Bookmark | BackupDataEnum.CameraRoll
                | BackupDataEnum.AppDocument | BackupDataEnum.Reminder | BackupDataEnum.SafariHistory;
            GetAllDbCategory(target);
            _sourceDeviceDb = CreateDataModel(sourceRealPath, sourcePath, sourceDescrption);
            _targetDeviceDb = CreateDataModel(targetPath);
            // The factory is given a resolver, so each database file key goes through
            // GetSourceFilePath. That yields the original path for unencrypted backups, a
            // decrypted copy for encrypted ones, or null when decryption produced nothing.
            _sourceDeviceManager = new iOSDbFactory(sourcePath, key => _sourceDeviceDb.GetSourceFilePath(key), sourceRealPath);
            _targetDeviceManager = new iOSDbFactory(targetPath, true);

            // Example: a source at 15.1 and a target at 14.8 make this true, so a clone takes
            // CloneHighToLow; equal versions give false.
            _isHighToLow = CloneMergeHightToLow(_sourceDeviceDb.iOSVersion, _targetDeviceDb.iOSVersion);
            if (_isClone)
            {
                CloneData();
            }
            else
            {
                MergeData();
            }
            _sourceDeviceManager.CloseDb();
            return true;
        }

        /// <summary>
        /// Turns the flags mask into a list with one entry per set flag. The order of these checks
        /// fixes the order CopySelectedDb processes categories in: VoiceMail first, Alarm last.
        /// </summary>
        private void GetAllDbCategory(BackupDataEnum dataEnum)
        {
            this._selectedDbs = new List<BackupDataEnum>();
            if ((dataEnum & BackupDataEnum.VoiceMail) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.VoiceMail);
            }
            if ((dataEnum & BackupDataEnum.SafariHistory) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.SafariHistory);
            }
            if ((dataEnum & BackupDataEnum.CameraRoll) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.CameraRoll);
            }
            if ((dataEnum & BackupDataEnum.Reminder) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.Reminder);
            }
            if ((dataEnum & BackupDataEnum.Notes) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.Notes);
            }
            if ((dataEnum & BackupDataEnum.Message) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.Message);
            }
            if ((dataEnum & BackupDataEnum.Contacts) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.Contacts);
            }
            if ((dataEnum & BackupDataEnum.CallHistory) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.CallHistory);
            }
            if ((dataEnum & BackupDataEnum.Calendars) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.Calendars);
            }
            if ((dataEnum & BackupDataEnum.Bookmark) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.Bookmark);
            }
            if ((dataEnum & BackupDataEnum.AppDocument) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.AppDocument);
            }
            if ((dataEnum & BackupDataEnum.Alarm) != 0)
            {
                this._selectedDbs.Add(BackupDataEnum.Alarm);
            }
        }

        private void InsertData(Dictionary<MenuItemCategory, List<object>> datas)
        {
            // Example: 4 categories give _partCount 0.25 and _intervalProgress 25, so finishing
            // all four brings _cacheProgress to 100.
            _partCount = 1.0 / datas.Count;
            _intervalProgress = 100.0 * _partCount;
            foreach (var item in datas)
            {
                RecoverDetailBase recover = null;
                // Only these seven categories have an inserter; any other key leaves recover null.
                switch (item.Key)
                {
                    case MenuItemCategory.CallHistory:
                        recover = InsertCallHistoryData();
                        break;
                    case MenuItemCategory.Message:
                        recover = InsertMessageData();
                        break;
                    case MenuItemCategory.Note:
                        recover = InsertNoteData();
                        break;
                    case MenuItemCategory.Bookmark:
                        recover = InsertBookmarkData();
                        break;
                    case MenuItemCategory.SafariHistory:
                        recover = InsertSafariHistoryData();
                        break;
                    case MenuItemCategory.VoiceMail:
                        recover = InsertVoiceMailData();
                        break;
                    case MenuItemCategory.Reminder:
                        recover = InsertReminderData();
                        break;

                }
                // An unsupported category is recorded as notSupport and skipped without advancing
                // _cacheProgress.
                if (recover == null)
                {
                    ResultDataManager.Instance.Record(TransmissionType.Backup, EnumTransferResult.notSupport, item);
                    continue;
                }
                if (item.Value == null || item.Value.Count == 0)
                {
                    Trace.TraceInformation($"insert data of <{item.Key}> skiped, data is empty");
                    _cacheProgress += _intervalProgress;
                    continue;
                }
                StartInsert(recover, item.Value);
            }
        }
        /// <summary>
        /// Runs one category's insert. The handler is attached only for this call, so progress from
        /// this recover object is scaled against the current base. The success count is added only
        /// when the insert reports success, while the total count is always added.
        /// </summary>
        private void StartInsert(RecoverDetailBase recoverDetail, List<object> datas)
        {
            recoverDetail.Progress += RecoverDetail_Progress;
            if (recoverDetail.InsertOtherDataToDataBase(datas))
            {
                ResultDataManager.Instance.AddSuccessCount(recoverDetail.SuccessCount);
            }
            ResultDataManager.Instance.AddTotalCount(recoverDetail.TotalCount);
            // Advancing the base after the insert makes the next category's progress start where
            // this one ended.
            _cacheProgress += _intervalProgress;
            recoverDetail.Progress -= RecoverDetail_Progress;
        }
        /// <summary>
        /// Maps a per-category value into the overall figure. With _cacheProgress 50 and _partCount
        /// 0.25, a value of 40 reports 50 + 0.25 × 40 = 60.
        /// </summary>
        private void RecoverDetail_Progress(double obj)
        {
            Progress?.Invoke(_cacheProgress + _partCount * obj);
        }
        private RecoverDetailBase InsertReminderData()
        {
            DALBase iOSReminderDAL = new ReminderDAL(_targetDeviceManager.Reminder);
            return new ReminderRecoverDetail(_targetDeviceDb, iOSReminderDAL);
        }
        private RecoverDetailBase InsertVoiceMailData()
        {
            DALBase iOSVoiceMailDAL = new VoiceMailDAL(_targetDeviceManager.VoiceMail);
            return new VoiceMailRecoverDetail(_targetDeviceDb, iOSVoiceMailDAL);
        }
        private RecoverDetailBase InsertSafariHistoryData()
        {
            // For target major version 13 or later, ResourceRelease places resource files into the
            // target backup before the target factory's SafariHistory is read for the DAL.
            if (_targetDeviceDb.iOSVersion.Major >= 13)
            {
                ResourceRelease(BackupDataEnum.SafariHistory);
            }
            DALBase safariHistoryDAL = new SafariHistoryDAL(_targetDeviceManager.SafariHistory);
            return new SafariHistoryRecoverDetail(_targetDeviceDb, safariHistoryDAL);
        }
        private RecoverDetailBase InsertBookmarkData()
        {
            DALBase iOSBookmarkDAL = new BookmarkDAL(_targetDeviceManager.BookMark);
            return new BookmarkRecoverDetail(_targetDeviceDb, iOSBookmarkDAL);
        }
        private RecoverDetailBase InsertNoteData()
        {
            // The notes DAL also receives the target factory's Version, unlike the other
            // inserters.
            DALBase iOSNoteDAL = new NoteDAL(_targetDeviceManager.Note, _targetDeviceManager.Version);
            return new NotesRecoverDetail(_targetDeviceDb, iOSNoteDAL);
        }

        private RecoverDetailBase InsertMessageData()
        {
            DALBase iOSMessageDAL = new MessageDAL(_targetDeviceManager.Message);
            return new MessageRecoverDetail(_targetDeviceDb, iOSMessageDAL);
        }
        private RecoverDetailBase InsertCallHistoryData()
        {
            // Same ordering as for Safari history: on 13+ targets, resources are placed before the
            // CallHistory database is read from the target factory.
            if (_targetDeviceDb.iOSVersion.Major >= 13)
            {
                ResourceRelease(BackupDataEnum.CallHistory);
            }
            DALBase iOSMessageHistoryDAL = new CallHistoryDAL(_targetDeviceManager.CallHistory);
            return new CallHistoryRecoverDetail(_targetDeviceDb, iOSMessageHistoryDAL);
        }

        #region ClonData
        private void CloneData()
        {
            if (_isHighToLow)
            {
                CloneHighToLow();
            }
            else
            {
                CloneLowToHight();
            }
        }

        /// <summary>
        /// Copies each selected database, then the system records, then app documents only when
        /// AppDocument is selected. CopySelectedDb closes the target databases before
        /// CopySystemConfig runs.
        /// </summary>
        private void CloneHighToLow()
        {
            CopySelectedDb();
            CopySystemConfig();
            if (_selectedDbs.IndexOf(BackupDataEnum.AppDocument) >= 0)
            {
                CopyAppDocumentToTargetDevice();
            }
        }

        /// <summary>
        /// Only redirects the target model's query path to the source's; no records are copied on
        /// this path.
        /// </summary>
        private void CloneLowToHight()
        {
            CopySelectedDbHighToLow();
        }
        #endregion

        #region CopyData
        private void CopySelectedDb()
        {
            foreach (BackupDataEnum modelType in _selectedDbs)
            {

                // Each category runs in its own try, so an exception is traced and the loop moves
                // on to the next category.
                try
                {
                    CopyDBRecords(modelType);
                }
                catch (Exception ex)
                {

                    Trace.TraceError(string.Format("CopyDBWhileMergeData ocured error!{0}，{1}", ex.StackTrace.ToString(), ex.Message));
                }
            }
            //关闭数据库
            _targetDeviceManager.CloseDb();
        }
        private void CopySelectedDbHighToLow()
        {
            // After this, the target model resolves its files inside the source's query folder.
            _targetDeviceDb.QueryBackupPath = _sourceDeviceDb.QueryBackupPath;
        }

        /// <summary>
        /// Always returns true; failures surface as exceptions that CopySelectedDb catches.
        /// </summary>
        private bool CopyDBRecords(BackupDataEnum backupDataType)
        {
            Trace.TraceInformation("----Step----:MergeDBRecords method. start copy database.");
            bool optionResult = true;
            // Categories without a case here (Contacts, Calendars, CameraRoll, AppDocument) copy
            // nothing in this step.
            switch (backupDataType)
            {
                case BackupDataEnum.Message:
                    CopyMessageDBRecord();
                    break;
                case BackupDataEnum.Notes:
                    CopyNotesDBRecord();
                    break;
                case BackupDataEnum.CallHistory:
                    CopyCallHistoryDBRecord();
                    break;
                case BackupDataEnum.VoiceMail:
                    CopyVoiceMailDBRecord();
                    break;
                case BackupDataEnum.Bookmark:
                    CopyBookmarksDBRecord();
                    break;
                case BackupDataEnum.Reminder:
                    CopyReminderDBRecord();
                    break;
                case BackupDataEnum.SafariHistory:
                    CopySafariHistoryDBRecord();
                    break;
                case BackupDataEnum.Alarm:
                    CopyAlarmRecord();
                    break;
            }

            return optionResult;
        }
        #endregion

        #region MergeData
        /// <summary>
        /// A merge copies only the selected databases, with no system records or app documents.
        /// </summary>
        private void MergeData()
        {
            CopySelectedDb();
        }

        private void CopyMessageDBRecord()
        {
            DALBase messageDAL = new MessageDAL(_sourceDeviceManager.Message, _targetDeviceManager.Message);
            MessageRecoverDetail messageRecover = new MessageRecoverDetail(_sourceDeviceDb, _targetDeviceDb, messageDAL);
            StarCopyData(messageRecover);
            Trace.TraceInformation("Copy Message DBRecord End. SuccessCount: " + _sourceDeviceDb.SuccessCount);
        }

        private void CopyNotesDBRecord()
        {
            // The notes DAL gets the target schema version and the source's IsiPhone flag, which
            // is true unless it is set elsewhere.
            DALBase notesDAL = new NoteDAL(_sourceDeviceManager.Note, _targetDeviceManager.Note, _targetDeviceManager.Version, _sourceDeviceDb.IsiPhone);
            RecoverDetailBase infoRecovery = new NotesRecoverDetail(_sourceDeviceDb, _targetDeviceDb, notesDAL);
            StarCopyData(infoRecovery);
            Trace.TraceInformation("Copy Notes DBRecord End. SuccessCount: " + _sourceDeviceDb.SuccessCount);
        }

        private void CopyCallHistoryDBRecord()
        {
            // As on the insert path, 13+ targets receive their resources before the target
            // CallHistory database is read.
            if (_targetDeviceDb.iOSVersion.Major >= 13)
            {
                ResourceRelease(BackupDataEnum.CallHistory);
            }
            DALBase callHistoryDAL = new CallHistoryDAL(_sourceDeviceManager.CallHistory, _targetDeviceManager.CallHistory);
            RecoverDetailBase infoRecovery = new CallHistoryRecoverDetail(_sourceDeviceDb, _targetDeviceDb, callHistoryDAL);
            StarCopyData(infoRecovery);
            Trace.TraceInformation("Copy CallHistory DBRecord End. SuccessCount: " + _sourceDeviceDb.SuccessCount);
        }
        private void CopySafariHistoryDBRecord()
        {
            if (_targetDeviceDb.iOSVersion.Major >= 13)
            {
                ResourceRelease(BackupDataEnum.SafariHistory);
            }
            DALBase safriHistoryDAL = new SafariHistoryDAL(_sourceDeviceManager.SafariHistory, _targetDeviceManager.SafariHistory);
            RecoverDetailBase infoRecovery = new SafariHistoryRecoverDetail(_sourceDeviceDb, _targetDeviceDb, safriHistoryDAL);
            StarCopyData(infoRecovery);
            Trace.TraceInformation("Copy SafariHistory DBRecord End. SuccessCount: " + _sourceDeviceDb.SuccessCount);
        }

        private void CopyAlarmRecord()
        {
            // AlarmDAL takes the target database first and the source second, followed by the
            // source and target major versions in that order.
            DALBase sourceAlarmDAL = new AlarmDAL(_targetDeviceManager.Alarm, _sourceDeviceManager.Alarm, _sourceDeviceDb.iOSVersion.Major, _targetDeviceDb.iOSVersion.Major);
            RecoverDetailBase infoRecovery = new AlarmRecoverDetail(_sourceDeviceDb, _targetDeviceDb, sourceAlarmDAL);
            StarCopyData(infoRecovery);
        }
        private void CopyVoiceMailDBRecord()
        {
            DALBase voiceMailDAL = new VoiceMailDAL(_sourceDeviceManager.VoiceMail, _targetDeviceManager.VoiceMail);
            RecoverDetailBase infoRecovery = new VoiceMailRecoverDetail(_sourceDeviceDb, _targetDeviceDb, voiceMailDAL);
            StarCopyData(infoRecovery);
            Trace.TraceInformation("Copy VoiceMail DBRecord End. SuccessCount: " + _sourceDeviceDb.SuccessCount);
        }

        private void CopyBookmarksDBRecord()
        {
            DALBase bookmarkDAL = new BookmarkDAL(_sourceDeviceManager.BookMark, _targetDeviceManager.BookMark);
            RecoverDetailBase infoRecovery = new BookmarkRecoverDetail(_sourceDeviceDb, _targetDeviceDb, bookmarkDAL);
            StarCopyData(infoRecovery);
            Trace.TraceInformation("Copy Bookmarks DBRecord End. SuccessCount: " + _sourceDeviceDb.SuccessCount);
        }

        /// <summary>
        /// Camera roll data goes through SystemRecoverDetail with both models rather than through a
        /// DAL.
        /// </summary>
        private void CopyCameraRollDomain()
        {
            SystemRecoverDetail cameraRollRecover = new SystemRecoverDetail(_sourceDeviceDb, _targetDeviceDb);
            cameraRollRecover.UpdateCameraRollBackupData();
        }

        private void CopyReminderDBRecord()
        {
            DALBase reminderDAL = new ReminderDAL(_sourceDeviceManager.Reminder, _targetDeviceManager.Reminder);
            RecoverDetailBase reminderRecover = new ReminderRecoverDetail(_sourceDeviceDb, _targetDeviceDb, reminderDAL);
            StarCopyData(reminderRecover);
            Trace.TraceInformation("Copy  Reminder DBRecord End. SuccessCount: " + _sourceDeviceDb.SuccessCount);
        }

        /// <summary>
        /// Runs the copy in the mode given by _isClone. The success count is added only when
        /// recovery returns true; the total count is always added.
        /// </summary>
        private void StarCopyData(RecoverDetailBase infoRecovery)
        {
            if (infoRecovery.StartRecoveryData(_isClone))
            {
                ResultDataManager.Instance.AddSuccessCount(infoRecovery.SuccessCount);
            }
            ResultDataManager.Instance.AddTotalCount(infoRecovery.TotalCount);
        }
        #endregion

        #region 复制应用程序数据对象
        /// <summary>
        /// InitMbdbFileData runs before any CopyDeviceBackupAppDocument call, and
        /// UpdateTargetBackupItemMBDBFile runs once after all of them, so the target's file index
        /// is rewritten after every domain has been copied.
        /// </summary>
        private void CopyAppDocumentToTargetDevice()
        {
            Trace.TraceInformation("CopyAppDocumentToTargetDevice method.");
            AppDocumentCopyTool recoveryApp = new AppDocumentCopyTool(_sourceDeviceDb, _targetDeviceDb);
            if (CouldTransferAppItems?.Count > 0)
            {
                recoveryApp.InitMbdbFileData();
                foreach (ApplicationItemModel app in CouldTransferAppItems)
                {
                    if (!string.IsNullOrEmpty(app.AppKey))
                    {
                        // Example: an AppKey of com.example.app gives the domain
                        // AppDomain-com.example.app.
                        string sourceRoot = "AppDomain-" + app.AppKey;
                        recoveryApp.CopyDeviceBackupAppDocument(sourceRoot);
                    }
                    // Each shared group key is copied as its own AppDomainGroup- domain, whether
                    // or not the app has an AppKey.
                    if (app.AppGroupKey != null && app.AppGroupKey.Count > 0)
                    {
                        foreach (string key in app.AppGroupKey)
                        {
                            string sourceRoot = "AppDomainGroup-" + key;
                            recoveryApp.CopyDeviceBackupAppDocument(sourceRoot);
                        }
                    }
                }
                recoveryApp.UpdateTargetBackupItemMBDBFile();
            }
        }
        #endregion

        /// <summary>
        /// Updates the target's system records from the source model.
        /// </summary>
        private void CopySystemConfig()
        {
            SystemRecoverDetail sysConfFile = new SystemRecoverDetail(_sourceDeviceDb, _targetDeviceDb);
            sysConfFile.UpdateDeviceSystemRecord();
        }

        /// <summary>
        /// A strict comparison of the full Version, so a difference only in build or revision still
        /// counts.
        /// </summary>
        private bool CloneMergeHightToLow(Version source, Version target)
        {
            return source > target;
        }

        private iOSDataModel CreateDataModel(string sourceRealPath, string sourcePath = null, object sourceDescrption = null)
        {
            // When sourcePath is null, the model queries its real path directly, as for the
            // target. A description that is not an AbstractDecription becomes null, which the
            // setter ignores, leaving the model unencrypted.
            iOSDataModel model = new iOSDataModel() { QueryBackupPath = sourcePath == null ? sourceRealPath : sourcePath, BackupPath = sourceRealPath, Decription = sourceDescrption as AbstractDecription };
            GetBackupInformation(model);
            return model;
        }
        private void GetBackupInformation(iOSDataModel model)
        {
            // Info.plist is read from the query folder, not from the original backup folder.
            string filePath = Path.Combine(model.QueryBackupPath, "Info.plist");
            var sourceIforension = PListReadWrite.readPlist(filePath) as Dictionary<string, object>;
            // TryParse leaves iOSVersion null when Product Version is missing or cannot be parsed.
            Version.TryParse(sourceIforension.GetValue<string>("Product Version"), out var iOSVersion);
            model.iOSVersion = iOSVersion;
            model.DeviceName = sourceIforension.GetValue<string>("Device Name");
        }
        /// <summary>
        /// Loads named resources into the target backup, each under a subfolder named by the first
        /// two characters of its name, the same layout GetSourceFilePath uses. It returns the
        /// LoadResource result (for call history, only the second call's result), or false for any
        /// other category.
        /// </summary>
        private bool ResourceRelease(BackupDataEnum backupDataType)
        {
            string tofilepath;
            switch (backupDataType)
            {
                case BackupDataEnum.CallHistory:
                    tofilepath = Path.Combine(_targetDeviceDb.QueryBackupPath, "a3388bc3048d99c38f0f6c485177ebcc64de0514".Substring(0, 2));
                    ResourceLoadManager.Instance.LoadResource(tofilepath, "a3388bc3048d99c38f0f6c485177ebcc64de0514");
                    tofilepath = Path.Combine(_targetDeviceDb.QueryBackupPath, "5a4935c78a5255723f707230a451d79c540d2741".Substring(0, 2));
                    return ResourceLoadManager.Instance.LoadResource(tofilepath, "5a4935c78a5255723f707230a451d79c540d2741");
                case BackupDataEnum.SafariHistory:
                    tofilepath = Path.Combine(_targetDeviceDb.QueryBackupPath, "1a0e7afc19d307da602ccdcece51af33afe92c53".Substring(0, 2));
                    return ResourceLoadManager.Instance.LoadResource(tofilepath, "1a0e7afc19d307da602ccdcece51af33afe92c53");
                default:
                    return false;
            }

        }
    }
    /// <summary>
    /// Describes one backup: BackupPath holds the original files, and QueryBackupPath is where
    /// decrypted copies are written and read. It also carries the parsed version, the device name
    /// and the decryptor.
    /// </summary>
    public class iOSDataModel
    {
        bool _isEncrypt;
        AbstractDecription _decription;
        public AbstractDecription Decription
        {
            get => _decription;
            set
            {
                // Null is ignored, so once a decryptor is set, the model stays encrypted.
                if (value != null)
                {
                    _decription = value;
                    _isEncrypt = true;
                }
            }
        }
        public Version iOSVersion { get; set; }
        public string BackupPath { get; set; }
        public string QueryBackupPath { get; set; }
        public string SuccessCount { get; set; }
        public object DeviceName { get; internal set; }
        public bool IsEncrypt => _isEncrypt;

        /// <summary>
        /// Resolves a backup file name to a readable path. It tries the backup root first, then the
        /// two-character subfolder layout. Unencrypted backups get the original path back;
        /// encrypted ones are decrypted into QueryBackupPath, and that copy is returned, or null
        /// when it was not produced.
        /// </summary>
        public string GetSourceFilePath(string fileName, ManifestModel.MBFileRecord mbFile = null)
        {
            bool decryptSuccessed = false;
            string originalPathFile = Path.Combine(BackupPath, fileName);
            string targetPathFile;
            if (originalPathFile.IsExistsFile())
            {
                targetPathFile = Path.Combine(QueryBackupPath, fileName);
            }
            else
            {
                // Example: if ab12cd is absent from the root, BackupPath\ab\ab12cd is read,
                // QueryBackupPath\ab is created, and QueryBackupPath\ab\ab12cd becomes the
                // decryption target.
                targetPathFile = Path.Combine(QueryBackupPath, fileName.Substring(0, 2));
                Directory.CreateDirectory(targetPathFile);
                originalPathFile = Path.Combine(BackupPath, fileName.Substring(0, 2), fileName);
                targetPathFile = Path.Combine(QueryBackupPath, fileName.Substring(0, 2), fileName);
            }
            if (!_isEncrypt)
            {
                return originalPathFile;
            }
            if (originalPathFile.IsExistsFile() && !targetPathFile.IsNullOrEmpty())
            {
                var xXTeaDecryptor = Decription as DecriptionAbove4;
                // The manifest record is looked up from the query folder when the caller did
                // not pass one.
                if (mbFile == null)
                {
                    mbFile = ManifestManage.Instence.GetSignleFileRecord(QueryBackupPath, fileName);
                }
                if (xXTeaDecryptor != null)
                {
                    xXTeaDecryptor.DecryptSingleFile(mbFile, originalPathFile, targetPathFile, true);
                    // A zero-length output counts as a failure: deleting it makes the existence
                    // check below fail, so null is returned.
                    if (targetPathFile.IsExistsFile() && new FileInfo(targetPathFile).Length == 0)
                    {
                        FileTool.DeleteFile(targetPathFile);
                    }
                }
                else
                {
                    // Other decryptors receive the record in a one-element list; success is judged
                    // only by whether the target file exists afterwards.
                    Decription.DoDecription(new List<ManifestModel.MBFileRecord>() { mbFile });
                }
                decryptSuccessed = File.Exists(targetPathFile);
            }
            if (!decryptSuccessed)
            {
                return null;
            }

            return targetPathFile;
        }

        /// <summary>
        /// Defaults to true; only code in the same assembly can change it.
        /// </summary>
        public bool IsiPhone { get; internal set; } = true;
    }
}
