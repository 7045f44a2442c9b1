/*
 * Runs a full-device backup or restore for one IPhone through one of two executors, an external
 * exe or a service, and re-raises their progress, errors and completion as this class's own
 * events. Backup first moves aside any existing folder named after the device UUID, then starts
 * the executor. On success, Backup_Completed may rename the new folder and copy media into it, and
 * it deletes the folder when anything failed or the thread was skipped. Restore finds the backup
 * folder and raises PrepareRestore before handing off. Progress is split by _backupProportion
 * between the device backup and the media step.
 */
using calriVio.Core.ErrorCode;
using calriVio.Core.iPhoneConnector;
using System;
using System.Diagnostics;
using System.IO;
using calriVio.Utilities.ThreadOperation;
using calriVio.Service.BackupExecutor.Enum;
using calriVio.Utilities.Extensions;
using calriVio.Service.BackupExecutor.Exe;
using calriVio.Service.BackupExecutor;
using calriVio.Service.BackupExecutor.Service;
using calriVio.Core.BackupExecutor.Media;
using System.Linq;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.FileOperation;
using calriVio.Service.BackupExecutor.Model;

namespace calriVio.Core.BackupExecutor
{
    /// <summary>
    /// The pause and skip overrides at the end pass ThreadControl requests on to the running
    /// executor and media copier.
    /// </summary>
    public class BackupOrRestoreDevice : ThreadControl
    {
        #region 字段

        private IPhone _iphone;

        /// <summary>
        /// Chooses exe or service only in the parameterless Backup and Restore; the overloads
        /// taking a data type or password always use the service.
        /// </summary>
        private BackupExcuteType _excuteBy;

        // 保存目录
        private string _saveFolder;

        /// <summary>
        /// The executor for the current run, replaced on every start; the completion handlers
        /// detach this class's handlers from it.
        /// </summary>
        private IBackupExecutor _backup;

        private BackupMedia _backupMedia;

        /// <summary>
        /// Only the four-argument constructor sets this; when it is false, Backup_Completed skips
        /// the media step.
        /// </summary>
        private bool _isBackupMedia;

        /// <summary>
        /// UUID结尾的备份根目录
        /// </summary>
        private string _savePath;

        /// <summary>
        /// Reported in percent: the device backup maps into 0 to _backupProportion*100 and the
        /// media copy fills the rest.
        /// </summary>
        public event Action<double> Progress;
        public event Action<OperationErrorCode> Error;
        public event Action<BackupEventArgs> Completed;
        public event Action<string> PrepareRestore;

        /// <summary>
        /// 备份进度占比
        /// </summary>
        private double _backupProportion = 0.8;

        #endregion

        #region 构造函数

        /// <summary>
        /// 备份或者恢复手机，仅备份手机数据
        /// </summary>
        /// <param name="iphone"></param>
        /// <param name="excuteType"></param>
        /// <param name="saveFolder"></param>
        public BackupOrRestoreDevice(IPhone iphone, BackupExcuteType excuteType, string saveFolder)
        {
            _iphone = iphone;
            _excuteBy = excuteType;
            _saveFolder = saveFolder;

            // With no media step, the executor's progress uses the whole 0 to 100 range.
            _backupProportion = 1;
        }

        /// <summary>
        /// 备份或者 恢复手机，可以选择是否备份媒体文件
        /// </summary>
        /// <param name="iphone"></param>
        /// <param name="excuteType"></param>
        /// <param name="saveFolder"></param>
        /// <param name="isBackupMedia">是否备份媒体文件</param>
        public BackupOrRestoreDevice(IPhone iphone, BackupExcuteType excuteType, string saveFolder, bool isBackupMedia)
        {
            _iphone = iphone;
            _excuteBy = excuteType;
            _saveFolder = saveFolder;
            _isBackupMedia = isBackupMedia;

            // With media, the device backup covers 0 to 80 and the media copy covers 80 to 100.
            _backupProportion = isBackupMedia ? 0.8 : 1;
        }

        #endregion

        #region 备份

        /// <summary>
        /// 备份（全部，可以通过 BackupTypeEnum 选择）
        /// </summary>
        public void Backup()
        {
            // A false result means Completed(false) has already been raised, so nothing more is
            // reported here.
            if (!SetEarlierBackupAside())
            {
                return;
            }

            switch (_excuteBy)
            {
                case BackupExcuteType.ByEXE:
                    BackupOrRestoreByExe(true);
                    return;
                case BackupExcuteType.ByService:
                    BackupOrRestoreByService(true);
                    return;
            }
        }

        /// <summary>
        /// 备份
        /// <param name="socialType">第三方社交软件类型</param>
        /// </summary>
        public void Backup(BackupTypeEnum socialType)
        {
            // Always goes through the service, whatever _excuteBy holds.
            if (SetEarlierBackupAside())
            {
                BackupOrRestoreByService(true, socialType);
            }
        }

        /// <summary>
        /// Sets the backup path to the device's UUID folder and moves an earlier backup there
        /// aside; false, after Completed(false), when it cannot be moved.
        /// </summary>
        private bool SetEarlierBackupAside()
        {
            // For example, saveFolder "D:\Backups" and UUID "abc" give "D:\Backups\abc", the
            // folder the completion handlers later rename or delete.
            _savePath = Path.Combine(_saveFolder, _iphone.GetDeviceUUID());

            // 备份目录已存在，备份时 移走
            if (Directory.Exists(_savePath))
            {
                // The old folder gets "-" plus the current time as yyyyMMddHHmmss, and the name is
                // passed through FolderTool.GetAvailablePath before the move.
                string dir = FolderTool.GetAvailablePath(_savePath + string.Format("-{0:yyyyMMddHHmmss}", DateTime.Now));
                try
                {
                    Directory.Move(_savePath, dir);
                }
                catch (Exception e)
                {
                    Trace.TraceError("remove <" + _savePath + "> to <" + dir + "> failed: " + e.Message);

                    // Only Completed is raised here, with no Error event.
                    Completed?.Invoke(new BackupEventArgs() { Result = false, BackupPath = _savePath });
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region 恢复

        /// <summary>
        /// 恢复
        /// </summary>
        public void Restore()
        {
            // Restore does not set _savePath, so Restore_Complete reports whatever an earlier
            // Backup on this instance left there, or null.
            switch (_excuteBy)
            {
                case BackupExcuteType.ByEXE:
                    BackupOrRestoreByExe(false);
                    return;
                case BackupExcuteType.ByService:
                    BackupOrRestoreByService(false);
                    return;
            }
        }

        /// <summary>
        /// 恢复
        /// <param name="socialType">第三方社交软件类型</param>
        /// </summary>
        /// <param name="socialType">第三方社交软件类型</param>
        public void Restore(BackupTypeEnum socialType)
        {
            BackupOrRestoreByService(false, socialType);
        }

        /// <summary>
        /// 恢复
        /// <param name="password">密码</param>
        /// </summary>
        public void Restore(string password)
        {
            // Goes through the service with every data type; a non-empty password suppresses
            // PrepareRestore.
            BackupOrRestoreByService(false, password);
        }

        /// <summary>
        /// 恢复
        /// <param name="password">密码</param>
        /// </summary>
        /// <param name="password">密码</param>
        /// <param name="socialType">第三方社交软件类型</param>
        public void Restore(string password, BackupTypeEnum socialType)
        {
            BackupOrRestoreByService(false, password, socialType);
        }
        #endregion


        #region iOSTool

        /// <summary>
        /// 备份或者恢复手机，通过最老的方式 exe 实现
        /// </summary>
        /// <param name="isBackup"></param>
        private void BackupOrRestoreByExe(bool isBackup)
        {
            string basePath = string.Empty;
            string infoPath = string.Empty;
            if (isBackup)
            {
                // Same path as _savePath. It is created here so that info.plist exists before the
                // exe starts.
                basePath = Path.Combine(_saveFolder, _iphone.GetDeviceUUID());
                Directory.CreateDirectory(basePath);
                infoPath = Path.Combine(basePath, "info.plist");

                var createInfoRetult = new MobileBackupService(_iphone).CreateInfoPlist(infoPath);
                if (!createInfoRetult)
                {
                    // Error and then Completed(false) are raised, and no executor is started.
                    Error?.Invoke(OperationErrorCode.BACKUP_CREATE_INFO_FAILED);
                    Completed?.Invoke(new BackupEventArgs() { Result = false, BackupPath = basePath });
                    return;
                }
            }


            _backup = new BackupByEXE();
            _backup.Progress += Backup_Progress;
            _backup.Error += Backup_Error;

            if (isBackup)
            {
                Trace.TraceInformation("backup by exe to <" + _saveFolder + ">");
                _backup.Completed += Backup_Completed;
                _backup.Backup(_iphone, _saveFolder, BackupTypeEnum.ALL);
            }
            else
            {
                Trace.TraceInformation("restore by exe from <" + _saveFolder + ">");
                _backup.Completed += Restore_Complete;

                string id = _iphone.GetDeviceUUID();
                // Lists only files directly inside _saveFolder and throws if the folder does not
                // exist.
                var files = Directory.GetFiles(_saveFolder);
                if (files.Length > 0)
                {
                    // A file named Manifest.plist directly inside means the given folder is itself
                    // a backup. For example, "D:\Backups\abc" gives id "abc" and folder
                    // "D:\Backups".
                    if (files.Any(p => p.Contains("Manifest.plist")))
                    {
                        id = Path.GetFileName(_saveFolder);
                        // The field itself is reassigned, so any later call on this instance
                        // starts from the parent folder.
                        _saveFolder = Path.GetDirectoryName(_saveFolder);
                    }
                }

                Trace.TraceInformation("restore by service from <" + _saveFolder + ">");
                this.PrepareRestore?.Invoke(Path.Combine(_saveFolder, id));
                _backup.Restore(_iphone, _saveFolder, id);
            }
        }

        /// <summary>
        /// Restores report the executor's result directly, with no media step and no cleanup.
        /// </summary>
        private void Restore_Complete(bool result)
        {
            if (_backup != null)
            {
                _backup.Progress -= Backup_Progress;
                _backup.Error -= Backup_Error;
                _backup.Completed -= Restore_Complete;
            }

            Completed?.Invoke(new BackupEventArgs() { Result = result, BackupPath = _savePath });
        }

        private void Backup_Completed(bool result)
        {
            if (_backup != null)
            {
                _backup.Progress -= Backup_Progress;
                _backup.Error -= Backup_Error;
                // Service_Error is detached too, because this handler serves both the exe and the
                // service executors.
                _backup.Error -= Service_Error;
                _backup.Completed -= Backup_Completed;
            }

            // A skip that ends the executor still counts as failure, so the partial backup is
            // deleted below.
            if (this.IsSkip) result = false;

            //备份媒体文件
            if (result && _isBackupMedia)
            {
                // 执行备份多媒体前，将备份文件改名
                if (Directory.Exists(_savePath))
                {
                    // If the rename fails it is only logged, and media is copied into the folder
                    // under its old name.
                    string dir = FolderTool.GetAvailablePath(_savePath + string.Format("-PhoneTrans-{0:yyyyMMddHHmmss}", DateTime.Now));
                    try
                    {
                        Directory.Move(_savePath, dir);
                        _savePath = dir;
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("Rename Backup Name <" + _savePath + "> to <" + dir + "> failed: " + e.Message);
                    }
                }

                // The media result replaces the device result; a media failure also deletes the
                // backup just made.
                result = BackupMedia();
            }

            // MediaBackup时用户结束备份
            // MediaBackup用户结束备份数据库校验失败
            // MediaBackup磁盘空间不足
            // 上述情况结束时，需要删除备份文件
            // 这里需要做 异步删除： 拷贝文件的时候需要会文件标志为只读，由于只读标示符还在，用底层接口按路径删除文件夹时，不会删除文件
            if (!result)
            {
                FunctionInvoke.InvokeByThread(() => {
                    calriVio.Utilities.FileOperation.FolderTool.DeleteFolder(_savePath);
                });

            }

            // BackupPath is the renamed folder when the rename succeeded, even if that folder is
            // being deleted.
            Completed?.Invoke(new BackupEventArgs() { Result = result, BackupPath = _savePath });
        }

        private bool BackupMedia()
        {
            bool result = false;
            try
            {
                // 备份多媒体
                _backupMedia = new BackupMedia(_iphone.GetDeviceUUID());
                _backupMedia.Progress += BackupMedia_Progress;
                _backupMedia.Backup(_savePath);
                _backupMedia.Progress -= BackupMedia_Progress;

                // A skip during the media copy is treated as failure.
                result = !this.IsSkip;
            }
            catch (PathTooLongException e)
            {
                result = false;
                WriteError(@"backup media failed: " + e.Message);
                WriteInfo("Exception Detail: " + e.StackTrace);
                // Only a path that is too long is reported through Error; other exceptions are
                // just logged before returning false.
                Error?.Invoke(OperationErrorCode.PathTooLong);
            }
            catch (Exception e)
            {
                result = false;
                WriteError(@"backup media failed: " + e.Message);
                WriteInfo("Exception Detail: " + e.StackTrace);
            }

            return result;
        }

        private void BackupMedia_Progress(double progress)
        {
            // With _backupProportion 0.8, media progress 50 gives 50*0.2 + 80 = 90.
            var result = progress * (1 - _backupProportion) + _backupProportion * 100;

            Progress?.Invoke(result);
        }

        private void Backup_Error(int code, string message)
        {
            Trace.TraceError(string.Format("backup by <{0}> falied, code: {1}, msg: {2}",
                _excuteBy == BackupExcuteType.ByEXE ? "exe" : "service", code, message));

            // Error and then Completed(false) are raised; BackupPath is left unset.
            Error?.Invoke(OperationErrorCode.BACKUP_FAILED);

            Completed?.Invoke(new BackupEventArgs() { Result = false });
        }

        private void Backup_Progress(double progress)
        {
            // With _backupProportion 0.8, executor progress 50 is reported as 40.
            Progress?.Invoke(progress * _backupProportion);
        }

        #endregion

        #region service

        private void BackupOrRestoreByService(bool isBackup)
        {
            // An empty password means no password, and BackupTypeEnum.ALL covers all data.
            BackupOrRestoreByService(isBackup, "", BackupTypeEnum.ALL);
        }

        private void BackupOrRestoreByService(bool isBackup, string password)
        {
            BackupOrRestoreByService(isBackup, password, BackupTypeEnum.ALL);
        }

        private void BackupOrRestoreByService(bool isBackup, BackupTypeEnum dataType)
        {
            BackupOrRestoreByService(isBackup, "", dataType);
        }


        private void BackupOrRestoreByService(bool isBackup, string password, BackupTypeEnum dataType)
        {
            _backup = new BackupByService();
            _backup.Progress += Backup_Progress;
            // Service_Error is used in place of Backup_Error so that service codes map onto
            // specific OperationErrorCode values.
            _backup.Error += Service_Error;

            if (isBackup)
            {
                Trace.TraceInformation("backup by service to <" + _saveFolder + ">");
                _backup.Completed += Backup_Completed;
                _backup.Backup(_iphone, _saveFolder, dataType);
            }
            else
            {
                _backup.Completed += Restore_Complete;

                string id = _iphone.GetDeviceUUID();
                var files = Directory.GetFiles(_saveFolder);
                
                if (files.Length > 0)
                {
                    if (files.Any(p => p.Contains("Manifest.plist")))
                    {
                        id = Path.GetFileName(_saveFolder);
                        _saveFolder = Path.GetDirectoryName(_saveFolder);
                    }
                }

                Trace.TraceInformation("restore by service from <" + _saveFolder + ">");

                // PrepareRestore is raised only for a restore without a password.
                if (string.IsNullOrEmpty(password))
                {
                    this.PrepareRestore?.Invoke(Path.Combine(_saveFolder, id));
                }
                _backup.Restore(_iphone, _saveFolder, id, password, dataType);
            }
        }

        private void Service_Error(int code, string message)
        {
            Trace.TraceWarning(string.Format("backup by service falied, code: {0}, msg: {1}", code, message));

            OperationErrorCode e = OperationErrorCode.OFFSET_BACKUP;
            switch (code)
            {
                case ErrorCodeDefault.Failed_BACKUP_Password:
                    // 密码错误
                    e = OperationErrorCode.BACKUP_RESTORE_Failed_Password;
                    break;
                case ErrorCodeDefault.Failed_BACKUP_WrongPassword:
                    // 密码错误且共尝试3次已达上限
                    e = OperationErrorCode.BACKUP_RESTORE_Failed_WrongPassword;
                    break;
                default:
                    // For a numeric string TryParse succeeds, so the service code becomes the
                    // OperationErrorCode with the same integer value.
                    System.Enum.TryParse<OperationErrorCode>(code.ToString(), out e);
                    break;
            }

            Error?.Invoke(e);

            // Every service error also ends the operation with Completed(false) and no BackupPath.
            Completed?.Invoke(new BackupEventArgs() { Result = false });
        }

        #endregion

        public override void OnThreadPaused()
        {
            // Only the media copier is paused; the executor is not told.
            _backupMedia?.PauseThread();
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            // The skip stops the executor and the media copier; Backup_Completed then sees IsSkip
            // and treats the run as failed.
            _backup?.Stop(handle);

            _backupMedia?.SkipThread(handle);
        }
    }
}
