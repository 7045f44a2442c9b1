/*
 * Runs a backup or restore of one connected iPhone through one of two executors, an external exe
 * or an in-process backup service, chosen by the BackupExcuteType passed at construction. Backup
 * targets the folder saveFolder/<device UUID>, moves any earlier folder at that path aside, then
 * starts the executor. The current executor is held in _backup; its Progress, Error and Completed
 * events are forwarded to this class's events, with progress scaled and error codes mapped to
 * OperationErrorCode. Handlers are detached again in the completion callbacks. Pause and skip
 * requests from the ThreadControl base are passed on to the current executor.
 */
using System;
using System.Linq;
using calriVio.Core.iTunesSupport;
using calriVio.Core.iPhoneConnector;
using calriVio.Service.BackupExecutor.Enum;
using System.IO;
using calriVio.Service.BackupExecutor.Exe;
using calriVio.Service.BackupExecutor.Service;

using AppTrans.Interactive.Enums.ErrorCode;
using calriVio.Utilities;
using calriVio.Service.BackupExecutor.Model;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.ThreadInvoke;

namespace calriVio.Service.BackupExecutor
{
    public class BackupOrRestoreDevice : ThreadControl
    {
        /// <summary>
        /// Raised with the executor's progress multiplied by _backupProportion.
        /// </summary>
        public event Action<double> Progress;
        public event Action<OperationErrorCode, int> Error;
        /// <summary>
        /// Carries the result and, for backups and restores that complete normally, _savePath; the
        /// error paths through Backup_Error and Service_Error leave BackupPath unset.
        /// </summary>
        public event Action<BackupEventArgs> Completed;
        /// <summary>
        /// Receives the full path of the backup folder to restore from; returning true lets the
        /// restore start.
        /// </summary>
        public event Func<string, bool> PrepareRestore;

        /// <summary>
        /// Share of the progress range given to the device backup: the constructors set 0.8 when
        /// media is backed up as well and 1 otherwise, so this initializer never takes effect.
        /// </summary>
        private double _backupProportion = 0.8;
        

        /// <summary>
        /// Without the media flag the whole progress range goes to the device backup.
        /// </summary>
        public BackupOrRestoreDevice(IPhone iphone, BackupExcuteType excuteType, string saveFolder)
        {
            _iphone = iphone;
            _excuteBy = excuteType;
            _saveFolder = saveFolder;
            _backupProportion = 1;
        }
        public BackupOrRestoreDevice(IPhone iphone, BackupExcuteType excuteType, string saveFolder, bool isBackupMedia)
        {
            _iphone = iphone;
            _excuteBy = excuteType;
            _saveFolder = saveFolder;
            _isBackupMedia = isBackupMedia;
            // With media, an executor report of 0.5 is forwarded as 0.4, which leaves the top 0.2
            // of the range unused here.
            _backupProportion = isBackupMedia ? 0.8 : 1;
        }

        private IPhone _iphone;
        private BackupExcuteType _excuteBy;
        /// <summary>
        /// Restores can replace this with its parent folder, so later calls on the same instance
        /// see the changed value.
        /// </summary>
        string _saveFolder;
        IBackupExecutor _backup;
        bool _isBackupMedia;
        /// <summary>
        /// Set only by the two Backup methods; restore completions report whatever value it still
        /// holds.
        /// </summary>
        string _savePath;

        /// <summary>
        /// Exceptions inside this method are caught and turned into an Error plus a failed
        /// Completed instead of propagating.
        /// </summary>
        public void Backup()
        {
            try
            {
                //文件磁盘文件重名处理
                _savePath = Path.Combine(_saveFolder, _iphone.GetDeviceUUID());
                // A missing folder is created; an existing one is moved away below.
                if (!Directory.Exists(_savePath))
                {
                    Directory.CreateDirectory(_savePath);
                }
                else if (!SetEarlierBackupAside())
                {
                    return;
                }
                switch (_excuteBy)
                {
                    case BackupExcuteType.ByEXE:
                        BackupOrRestoreByExe(true);
                        break;
                    case BackupExcuteType.ByService:
                        BackupOrRestoreByService(true);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either executor are traced and reported as a failed backup.
                System.Diagnostics.Trace.TraceError("BackupOrRestoreDevice:" + ex.Message);
                Error?.Invoke(OperationErrorCode.TransferDataError, -1);
                Completed?.Invoke(new BackupEventArgs { Result = false, BackupPath = _savePath });
            }
        }

        /// <summary>
        /// Always uses the service executor; unlike Backup(), it has no try/catch and does not
        /// create a missing folder itself.
        /// </summary>
        public void Backup(BackupTypeEnum socialType)
        {
            _savePath = Path.Combine(_saveFolder, _iphone.GetDeviceUUID());
            // An existing backup is set aside as in Backup(), so a failed run deletes only its own
            // folder.
            if (Directory.Exists(_savePath) && !SetEarlierBackupAside())
            {
                return;
            }
            BackupOrRestoreByService(true, socialType);
        }

        /// <summary>
        /// Returns false after already raising a failed Completed, so callers only need to return.
        /// </summary>
        private bool SetEarlierBackupAside()
        {
            // The new name is the current path plus "-" and the current time as yyyyMMddHHmmss,
            // passed through FolderTool.GetAvailablePath.
            string renameFolderPath = Utilities.FileOperation.FolderTool.GetAvailablePath(_savePath + $"-{DateTime.Now:yyyyMMddHHmmss}", false);
            try
            {
                Directory.Move(_savePath, renameFolderPath);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("remove <" + _savePath + "> to <" + renameFolderPath + "> failed: " + ex.Message);
                Completed?.Invoke(new BackupEventArgs { Result = false ,BackupPath = _savePath});
                return false;
            }
            return true;
        }
        /// <summary>
        /// Restores the whole device; the overloads below always go through the service executor,
        /// with an empty password or BackupTypeEnum.ALL where none is given.
        /// </summary>
        public void Restore()
        {
            switch (_excuteBy)
            {
                case BackupExcuteType.ByEXE:
                    BackupOrRestoreByExe(false);
                    break;
                case BackupExcuteType.ByService:
                    BackupOrRestoreByService(false);
                    break;
            }
        }
        public void Restore(BackupTypeEnum socialType)
        {
            BackupOrRestoreByService(false, socialType);
        }
        public void Restore(string password)
        {
            BackupOrRestoreByService(false, password);
        }
        public void Restore(string password, BackupTypeEnum socialType)
        {
            BackupOrRestoreByService(false, password, socialType);
        }

        #region byexe
        /// <summary>
        /// Runs the exe executor; backups always use BackupTypeEnum.ALL.
        /// </summary>
        void BackupOrRestoreByExe(bool isBackup)   
        {
            if (isBackup)
            {
                // Builds the same path as _savePath; CreateDirectory does nothing if the folder
                // already exists.
                string folder = Path.Combine(_saveFolder, _iphone.GetDeviceUUID());
                Directory.CreateDirectory(folder);
                
                string infoFilePath = Path.Combine(folder, "info.plist");
                // The info.plist is written before the executor exists, so on failure no handlers
                // need detaching.
                if (!new MobileBackupService(_iphone).CreateInfoPlist(infoFilePath,BackupTypeEnum.ALL, false))
                {
                    System.Diagnostics.Trace.TraceError("Create Info.plist File is Error");
                    Error?.Invoke(OperationErrorCode.TransferDataError, -1);
                    Completed?.Invoke(new BackupEventArgs { Result = false, BackupPath = folder });
                    return;
                }
            }
            _backup = new BackupByEXE();
            // Exe errors are reported through Backup_Error, which maps every code to
            // BackupDevideError.
            _backup.Progress += Backup_Progress;
            _backup.Error += Backup_Error;
            if (isBackup)
            {
                System.Diagnostics.Trace.TraceInformation("backup by exe to <" + _saveFolder + ">");
                _backup.Completed += Backup_Completed;
                _backup.Backup(_iphone, _saveFolder, BackupTypeEnum.ALL);
            }
            else
            {
                System.Diagnostics.Trace.TraceInformation("restore by exe from <" + _saveFolder + ">");
                _backup.Completed += Restore_Complete;
                string backpUUID = _iphone.GetDeviceUUID();
                // If saveFolder itself holds a file whose path contains Manifest.plist, it is
                // taken as the backup folder: for D:\B\abc this gives UUID abc and folder D:\B;
                // otherwise the device UUID names the subfolder.
                var dirs = Directory.GetFiles(_saveFolder);
                if (dirs.Length > 0)
                {
                    if (dirs.Any(p=> p.Contains("Manifest.plist")))
                    {
                        backpUUID = Path.GetFileName(_saveFolder);
                        // Only the trailing segment is removed from the path.
                        _saveFolder = Path.GetDirectoryName(_saveFolder);
                    }
                }
                System.Diagnostics.Trace.TraceInformation("restore by service from <" + _saveFolder + ">");
                // Here a missing PrepareRestore handler counts as refusal and ends in error -810.
                if (PrepareRestore?.Invoke(Path.Combine(_saveFolder, backpUUID)) == true)
                {
                    _backup.Restore(_iphone, _saveFolder, backpUUID);
                }
                else
                {
                    Backup_Error(-810, "Prepare Restore Error");
                }
            }
        }

        /// <summary>
        /// Detaches the handlers attached for a restore and reports its result.
        /// </summary>
        private void Restore_Complete(bool result)
        {
            if (_backup != null)
            {
                _backup.Progress -= Backup_Progress;
                _backup.Error -= Backup_Error;
                _backup.Completed -= Restore_Complete;
            }
            Completed?.Invoke(new BackupEventArgs { Result = result, BackupPath = this._savePath });
        }

        /// <summary>
        /// Service_Error is also detached because a backup started by the service executor
        /// subscribes it instead of Backup_Error.
        /// </summary>
        private void Backup_Completed(bool result)
        {
            if (_backup != null)
            {
                _backup.Progress -= Backup_Progress;
                _backup.Error -= Backup_Error;
                _backup.Error -= Service_Error;
                _backup.Completed -= Backup_Completed;
            }
            // A skipped thread reports failure even if the executor finished successfully.
            if (IsSkip)
            {
                result = false;
            }
            if (!result)
            {
                // Deletion runs on another thread, so Completed is raised without waiting for it;
                // an earlier backup was moved away first, so only this run's folder is removed.
                FunctionInvoke.InvokeByThread(() => { Utilities.FileOperation.FolderTool.DeleteFolder(_savePath, null); });
            }
            Completed?.Invoke(new BackupEventArgs { Result = result, BackupPath = this._savePath });
        }

        /// <summary>
        /// Handles exe errors and local failures (-810, -812), raising Error and then a failed
        /// Completed.
        /// </summary>
        private void Backup_Error(int arg1, string arg2)
        {
            System.Diagnostics.Trace.TraceError(string.Format("backup by <{0}> falied, code: {1}, msg: {2}",
                _excuteBy == BackupExcuteType.ByEXE ? "exe" : "service", arg1, arg2));
            Error?.Invoke(OperationErrorCode.BackupDevideError, arg1);
            Completed?.Invoke(new BackupEventArgs { Result = false });
        }

        private void Backup_Progress(double obj)
        {
            Progress?.Invoke(obj * _backupProportion);
        }
        #endregion
        #region byservice

        /// <summary>
        /// The three overloads below forward to the full method, filling in an empty password and
        /// BackupTypeEnum.ALL.
        /// </summary>
        void BackupOrRestoreByService(bool isBackup)
        {
            BackupOrRestoreByService(isBackup, "", BackupTypeEnum.ALL);
        }
        void BackupOrRestoreByService(bool isBackup, string password)
        {
            BackupOrRestoreByService(isBackup, password, BackupTypeEnum.ALL);
        }

        void BackupOrRestoreByService(bool isBackup,BackupTypeEnum dataType)
        {
            BackupOrRestoreByService(isBackup, "", dataType);
        }

        void BackupOrRestoreByService(bool isBackup, string password, BackupTypeEnum dataType)
        {
            // The executor and its handlers are set up before the null check, so a later pause or
            // skip still finds _backup.
            _backup = new BackupByService();
            _backup.Progress += Backup_Progress;
            _backup.Error += Service_Error;

            if (_iphone == null)
            {
                // Reported through Backup_Error, so it maps to BackupDevideError with code -812.
                Backup_Error(-812, "_iphone is null,usually caused by device disconnect.");
                return;
            }

            if (isBackup)
            {
                System.Diagnostics.Trace.TraceInformation("backup by service to <" + _saveFolder + ">");
                _backup.Completed += Backup_Completed;
                _backup.Backup(_iphone, _saveFolder, dataType);
            }
            else
            {
                _backup.Completed += Restore_Complete;
                string backpUUID = _iphone.GetDeviceUUID();
                var dirs = Directory.GetFiles(_saveFolder);
                if (dirs.Length > 0)
                {
                    if (dirs.Any(p => p.Contains("Manifest.plist")))
                    {
                        backpUUID = Path.GetFileName(_saveFolder);
                        _saveFolder = Path.GetDirectoryName(_saveFolder);
                    }
                }
                System.Diagnostics.Trace.TraceInformation("restore by service from <" + _saveFolder + ">");
                // Unlike the exe path, a missing PrepareRestore handler lets the restore start
                // immediately.
                if (PrepareRestore == null)
                {
                    _backup.Restore(_iphone, _saveFolder, backpUUID, password, dataType);
                }
                else
                {
                    if (PrepareRestore?.Invoke(Path.Combine(_saveFolder, backpUUID)) == true)
                    {
                        _backup.Restore(_iphone, _saveFolder, backpUUID, password, dataType);
                    }
                    else
                    {
                        Backup_Error(-810, "Prepare Restore Error");
                    }
                }
            }

        }
        /// <summary>
        /// Maps service error codes to OperationErrorCode, raises Error with both the mapped value
        /// and the raw code, then a failed Completed.
        /// </summary>
        private void Service_Error(int arg1, string arg2)
        {
            System.Diagnostics.Trace.TraceWarning(string.Format("backup by service falied, code: {0}, msg: {1}", arg1, arg2));

            OperationErrorCode result = OperationErrorCode.TransferDataError;
            // -809 means the service started but was not ready, -808 that it could not be started.
            switch (arg1)
            {
                case -809:
                    result = OperationErrorCode.ServerReady;
                    break;
                case -808:
                    result = OperationErrorCode.IphoneConnectedFailed;
                    break;
                default:
                    // Codes that do not name a defined member fall back to TransferDataError.
                    if (!System.Enum.TryParse<OperationErrorCode>(arg1.ToString(),out result) || !System.Enum.IsDefined(typeof(OperationErrorCode), result))
                    {
                        result = OperationErrorCode.TransferDataError;
                    }
                    break;

            }
            Error?.Invoke(result, arg1);
            Completed?.Invoke(new BackupEventArgs { Result = false });
        }
        #endregion

        /// <summary>
        /// Pause is forwarded to whichever executor was started last; nothing happens before one
        /// exists.
        /// </summary>
        public override void OnThreadPaused()
        {
            _backup?.Pause();
        }

        /// <summary>
        /// The handle is passed on so the executor can check whether the thread was skipped.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            this._backup?.Stop(handle);
        }
    }
}
