/*
 * Backs up user-selected device data categories one at a time into a fresh cache folder, then
 * packs that folder into a single .bak file in the chosen save folder. StartBackup resolves each
 * category's handler by reflection through GetSignleService, hands it that category's items, and
 * folds its progress into the overall progress event. After every non-empty category succeeds, an
 * info.plist describing the device is written and the folder is compressed. The exit paths end in
 * Completed, which raises BackupCompleted and drops the device-disconnect subscription.
 */
using PhoneTrans.Enums.DeviceData;
using System;
using System.Collections.Generic;
using calriVio.Core.BackupExecutor.Signle.Category;
using System.Reflection;
using System.Diagnostics;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using System.IO;
using calriVio.Service.BackupExecutor.Model;
using calriVio.Core.iPhoneData;
using calriVio.Utilities.ZIP;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.Plist;
using calriVio.Core.ErrorCode;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;

namespace calriVio.Core.BackupExecutor.Signle
{
    /// <summary>
    /// 手机单项数据备份
    /// </summary>
    public class BackupSignleCategory : ThreadControl
    {
        /// <summary>
        /// 支持的类型和对应的类的名称：将文件夹名称和备份文件名称设置一致
        /// </summary>
        Dictionary<MenuItemCategory, string> _backupInfo;

        /// <summary>
        /// Number of entries in the data passed to StartBackup, including entries later skipped for
        /// having no items; this is the denominator of the category share of progress.
        /// </summary>
        private double totalCategory;

        /// <summary>
        /// Count of categories whose Backup call has returned; it is the whole-number part of the
        /// progress fraction.
        /// </summary>
        private double backupedCategory;

        private string _deviceNumber;

        /// <summary>
        /// Set by the disconnect handler and checked only between categories, so a category that is
        /// already running is not stopped by it.
        /// </summary>
        private bool _isLostDevice;

        /// <summary>
        /// Handler of the category being backed up; pause and skip notifications are forwarded to
        /// it.
        /// </summary>
        private Base _currentBackup;

        /// <summary>
        /// File name of the metadata plist written at the root of the export folder before
        /// compression.
        /// </summary>
        public static string _backupInfoName = "info.plist";

        public event Action<MenuItemCategory> BackupCategory;
        public event Action<double> BackupProgress;
        public event Action<OperationErrorCode> BackupError;
        public event Action<BackupEventArgs> BackupCompleted;

        /// <summary>
        /// 压缩占比
        /// </summary>
        double _compressProportion = 0.2;


        /// <summary>
        /// 
        /// <param name="deviceNumber">设备唯一编号</param>
        /// </summary>
        public BackupSignleCategory(string deviceNumber)
        {
            _deviceNumber = deviceNumber;
            _backupInfo = new Dictionary<MenuItemCategory, string>();

            // Init must run before GetSignleService, which rejects any category missing from
            // _backupInfo.
            Init();
        }

        /// <summary>
        /// 初始化支持的备份类型
        /// </summary>
        private void Init()
        {
            // 联系人
            _backupInfo.Add(MenuItemCategory.Contact, "SContact");

            // 备忘录
            _backupInfo.Add(MenuItemCategory.Note, "SNote");

            // 日历
            _backupInfo.Add(MenuItemCategory.Calendar, "SCalendar");

            // 书签
            _backupInfo.Add(MenuItemCategory.Bookmark, "SBookmark");

            // 照片
            _backupInfo.Add(MenuItemCategory.Photo, "SPhoto");

            // 音频
            _backupInfo.Add(MenuItemCategory.Audio, "SMedia");
            // 视频
            _backupInfo.Add(MenuItemCategory.Movie, "SMedia");
            // 电子书
            _backupInfo.Add(MenuItemCategory.EBooks, "SMedia");
            // 语言备忘录
            _backupInfo.Add(MenuItemCategory.VoiceMemo, "SMedia");
            // TonePurchased
            _backupInfo.Add(MenuItemCategory.TonePurchased, "SMedia");
            // ItunesU
            _backupInfo.Add(MenuItemCategory.ItunesU, "SMedia");
            // PDF
            _backupInfo.Add(MenuItemCategory.PDF, "SMedia");

            // 短信
            _backupInfo.Add(MenuItemCategory.Sms, "SMessage");

            // 通话记录
            _backupInfo.Add(MenuItemCategory.CallHistory, "SCallHistory");

            // 语音邮件
            _backupInfo.Add(MenuItemCategory.VoiceMail, "SVoiceMail");

            // 提醒
            _backupInfo.Add(MenuItemCategory.Reminder, "SReminder");

            // 浏览记录
            _backupInfo.Add(MenuItemCategory.Safari_History, "SSafariHistory");
        }

        /// <summary>
        /// 获取指定的备份类型的服务
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public Base GetSignleService(MenuItemCategory category)
        {
            // Categories not registered in Init get null, which ends the run in StartBackup.
            if (!_backupInfo.ContainsKey(category))
            {
                Trace.TraceInformation(string.Format("backup signle category <{0}> is not suppory", category));
                return null;
            }

            // Builds the full type name from the executing assembly's name; for example, Audio
            // maps to "<assembly name>.Signle.Category.SMedia", a class that several media
            // categories share.
            string nameSpace = Assembly.GetExecutingAssembly().GetName().Name + ".Signle.Category" +
                "." + _backupInfo[category];

            // CreateInstance yields null when no such type exists, and the as cast yields null
            // when the type does not derive from Base, so both cases come back as null.
            return (Assembly.GetExecutingAssembly().CreateInstance(nameSpace)) as Base;
        }

        public void StartBackup(Dictionary<MenuItemCategory, List<object>> data, string saveFolderPath)
        {
            // The device is resolved up front because its info is needed for info.plist after the
            // categories are done.
            IPod pod = CIPodManager.getInstance().GetCIPodByKey(_deviceNumber);
            if (pod == null)
            {
                BackupError?.Invoke(OperationErrorCode.BACKUP_CREATE_INFO_FAILED);
                Completed(new BackupEventArgs());
                return;
            }

            if(data == null || data.Count == 0)
            {
                BackupError?.Invoke(OperationErrorCode.NO_DATA_TO_BACKUP);
                Completed(new BackupEventArgs());
                return;
            }

            // A 32-character uppercase hex GUID names both the temporary cache folder and the
            // final .bak file, which keeps the two paired.
            string basePath = Guid.NewGuid().ToString("N").ToUpper();

            string exportPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), "Backup", basePath);
            Directory.CreateDirectory(exportPath);

            bool result = false;
            try
            {
                // Subscribed only after the early exits; Completed removes the subscription.
                DeviceManager.Instance.DisconnectEvent += Instance_DisconnectEvent;

                Trace.TraceInformation(string.Format("signle backup: total {0} item(s)", data.Count));

                totalCategory = data.Count;
                Stopwatch watch = new Stopwatch();
                foreach (var kv in data)
                {
                    // Categories with no selected items are skipped and do not count toward
                    // backupedCategory.
                    if (kv.Value == null || kv.Value.Count == 0)
                    {
                        continue;
                    }

                    // A lost device is reported with the same error code as a device that was
                    // never found.
                    if (_isLostDevice)
                    {
                        BackupError?.Invoke(OperationErrorCode.BACKUP_CREATE_INFO_FAILED);

                        result = false;
                        break;
                    }

                    // Called between categories, before IsSkip is read.
                    this.CheckThread();

                    // A skip leaves result false, which the finally block turns into deleting the
                    // folder without compressing.
                    if (this.IsSkip)
                    {
                        result = false;
                        break;
                    }

                    BackupCategory?.Invoke(kv.Key);

                    // A new handler instance is created for each category.
                    _currentBackup = GetSignleService(kv.Key);
                    if (_currentBackup == null)
                    {
                        result = false;

                        Trace.TraceInformation(@"backup signle category <" + _backupInfo[kv.Key] + "> is not implemented");
                        break;
                    }

                    // Data is assigned before Backup because the handler reads its items from this
                    // property.
                    _currentBackup.Data = kv.Value;
                    // The progress handler is attached only for this call and detached afterwards,
                    // so earlier handlers stop feeding BackupProgress.
                    _currentBackup.Progress += Signle_Progress;

                    watch.Restart();
                    result = _currentBackup.Backup(kv.Key, exportPath, _deviceNumber);
                    watch.Stop();

                    _currentBackup.Progress -= Signle_Progress;

                    backupedCategory++;

                    Trace.TraceInformation(string.Format("signle backup: backup <{0}>, count: {1}, time(second): {2}, result: {3}",
                         kv.Key, kv.Value.Count, watch.Elapsed.TotalSeconds, result));

                    // One failed category ends the whole run, and the output of earlier categories
                    // is discarded along with the folder.
                    if (!result)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception marks the run as failed so that the finally block cleans up.
                Trace.TraceInformation(@"backup signle category error: " + e.Message);

                result = false;
            }
            finally
            {
                // Compression runs only when the run was not skipped, the last category succeeded
                // and info.plist was written; short-circuiting means CreareBackuoInfo is not
                // called otherwise. If every entry was empty, result stays false and this branch
                // is not taken.
                if (!this.IsSkip && result && CreareBackuoInfo(pod,exportPath))
                {
                    var targetFile = Path.Combine(saveFolderPath, basePath + ".bak");

                    // CompressFolder raises Completed itself, so this branch does not call it.
                    CompressFolder(exportPath, targetFile);

                    // Deletion of the cache folder is handed to FunctionInvoke with a 5000
                    // argument instead of running inline.
                    FunctionInvoke.InvokeByTaskFactory(() =>
                    {
                        FolderTool.DeleteFolder(exportPath);
                    }, 5000);
                }
                else
                {
                    // On failure the partial output is removed, and Completed gets a
                    // BackupEventArgs with no path set.
                    FolderTool.DeleteFolder(exportPath);
                    Completed(new BackupEventArgs());
                }
            }
        }

        /// <summary>
        /// 创建备份信息，为了到时候恢复检测生成的备份的有效性
        /// </summary>
        /// <param name="pod"></param>
        /// <param name="backupSavePath"></param>
        private bool CreareBackuoInfo(IPod pod,string backupSavePath)
        {
            // info.plist sits beside the category output and is packed together with it.
            var saveInfoPath = Path.Combine(backupSavePath, _backupInfoName);
            Dictionary<string, object> dic = new Dictionary<string, object>();

            dic.Add("Device Name", pod.DeviceInfo.DeviceName);
            dic.Add("Serial Number", pod.DeviceInfo.SerialNumber);
            dic.Add("GUID", pod.DeviceInfo.SerialNumberForHashing);
            dic.Add("Product Version", pod.DeviceInfo.Version);
            // The timestamp is stored in UTC.
            dic.Add("Backup Date", DateTime.Now.ToUniversalTime());
            // Size is measured before info.plist is written, so it covers only the category
            // output.
            dic.Add("Backup Size", FolderTool.GetFolderSize(backupSavePath));

            // Marks the archive as a single-data backup among the BackupEnum kinds.
            dic.Add(Utilities.Backup.BackupTool._backupTypeKey, (int)PhoneTrans.Enums.Backup.BackupEnum.SingleData);
            Trace.TraceInformation(string.Format("CreareBackupInfo savePath ：<{0}>  --- PlistCount :{1}", saveInfoPath,dic.Count));
            var isWritten = PListReadWrite.WritePlist(dic, saveInfoPath);
            // Returns true only when the writer reports success and the file is actually on disk.
            if (isWritten)
            {
                if (File.Exists(saveInfoPath))
                {
                    return true;
                }
                else
                {
                    Trace.TraceWarning("CreareBackupInfo savePath Not Exit");
                }
            }

            return false;
        }

        private void Signle_Progress(double progress)
        {
            // Maps a category's 0–100 progress into the first 80% of overall progress; for
            // example, 50% through the second of four categories gives ((0.5 + 1) / 4) * 100 * 0.8
            // = 30.
            BackupProgress?.Invoke(((progress/100) + backupedCategory) / totalCategory * 100 * (1 - _compressProportion));
        }

        private void Instance_DisconnectEvent(ConnectedDeviceType deviceType, string deviceNumber)
        {
            // Only a disconnect of this iOS device counts; other devices are ignored.
            if (deviceType == ConnectedDeviceType.iOS && deviceNumber == _deviceNumber)
            {
                _isLostDevice = true;
            }
        }

        private void CompressFolder(string source, string target)
        {
            FolderToPackTool tool = new FolderToPackTool();
            tool.Progress += PackTool_Progress;
            tool.CompressFolder(source, target, Utilities.ZIP.OperationOutType.Siginle);

            // Result is taken from whether the .bak file exists after packing, not from a value
            // returned by the packer.
            Completed(new BackupEventArgs() { BackupPath = target, Result = target.IsExistsFile() });
        }

        private void PackTool_Progress(double progress)
        {
            // Compression fills the last 20% of progress; for example, packer progress 50 gives 80
            // + 50 * 0.2 = 90.
            BackupProgress?.Invoke((1 - _compressProportion) * 100 + progress * _compressProportion);
        }

        private void Completed(BackupEventArgs args)
        {
            Trace.TraceInformation(string.Format("signle backup completed, result: {0}", args.Result));
            // Unsubscribing here ties the disconnect watch to a single run.
            DeviceManager.Instance.DisconnectEvent -= Instance_DisconnectEvent;
            BackupCompleted?.Invoke(args);
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            // Uses a null-conditional call because notifications can arrive before any category
            // handler exists.
            this._currentBackup?.OnCurretnThreadSkiped(handle);
        }

        public override void OnThreadPaused()
        {
            _currentBackup?.OnThreadPaused();
        }
    }
}
