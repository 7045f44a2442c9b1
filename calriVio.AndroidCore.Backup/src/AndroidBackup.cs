/*
 * Runs a whole backup. StartBackup fetches the selected data with AndroidData, turns the category
 * flags into a list of converter class names, then creates and runs each converter in turn, giving
 * each one the same SELLEVEXDevice, the phone address and the backup folder. Converter progress fills
 * the first 80% of the reported progress, and packing the folder into a .bak file fills the last
 * 20%. After packing, the temporary folder is deleted and CompleteEvent reports whether the run
 * was neither skipped nor failed in packing, and the path of the packed file. Pause and skip
 * requests are passed to the converter that is running at the time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using calriVio.AndroidCore.Android;
using calriVio.AndroidCore.Android.Data;
using calriVio.AndroidCore.Backup.ConvertBak;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;
using calriVio.AndroidCore.Backup.Enum;

using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.ZIP;
using PhoneTrans.Enums;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup
{
    public class AndroidBackup : ThreadControl
    {
        /// <summary>
        /// The arguments are task id, item name and overall percent; packing reports empty strings
        /// for the first two.
        /// </summary>
        public event Action<string, string, double> BackupProgress;

        public event Action<bool, string> CompleteEvent;
        public event Action<AndroidBackupStep> OnStep;

        /// <summary>
        /// Simple names of the converter classes to run, in order; InitBackup fills it and
        /// StartBackup reads it.
        /// </summary>
        private readonly List<string> _backupList = new List<string>();

        private string _ip;

        private string _backupPath;
        
        /// <summary>
        /// Number of converters queued; it is the divisor for overall progress.
        /// </summary>
        private int totalCount;

        /// <summary>
        /// Converters finished so far; together with totalCount it places the running converter's
        /// percent inside the overall range.
        /// </summary>
        private int completeCount;

        /// <summary>
        /// The converter that is running now. Pause and skip calls are forwarded to it, and it is
        /// null until the first one is created.
        /// </summary>
        private IConvert currentConvert;

        public AndroidBackup(string ip, string backupPath)
        {
            _ip = ip;
            _backupPath = backupPath;
        }

        /// <summary>
        /// Each set flag appends one converter name, and ConvertDeviceInfo is always appended last.
        /// The File_Wallpaper flag selects ConvertRingtone. Names are appended to whatever the list
        /// already holds.
        /// </summary>
        private void InitBackup(MenuItemCategory backupType)
        {
            if ((backupType & MenuItemCategory.File_Apk) == MenuItemCategory.File_Apk)
                _backupList.Add(nameof(ConvertApk));

            if ((backupType & MenuItemCategory.File_Wallpaper) == MenuItemCategory.File_Wallpaper)
                _backupList.Add(nameof(ConvertRingtone));

            if ((backupType & MenuItemCategory.File_Document) == MenuItemCategory.File_Document)
                _backupList.Add(nameof(ConvertDocument));

            if ((backupType & MenuItemCategory.File_Book) == MenuItemCategory.File_Book)
                _backupList.Add(nameof(ConvertBook));

            if ((backupType & MenuItemCategory.File_Archive) == MenuItemCategory.File_Archive)
                _backupList.Add(nameof(ConvertZip));

            if ((backupType & MenuItemCategory.File_Audio) == MenuItemCategory.File_Audio)
                _backupList.Add(nameof(ConvertMusic));

            if ((backupType & MenuItemCategory.File_Video) == MenuItemCategory.File_Video)
                _backupList.Add(nameof(ConvertVideo));

            if ((backupType & MenuItemCategory.File_Image) == MenuItemCategory.File_Image)
                _backupList.Add(nameof(ConvertPhoto));

            if ((backupType & MenuItemCategory.App) == MenuItemCategory.App)
                _backupList.Add(nameof(ConvertApp));

            if ((backupType & MenuItemCategory.Contact) == MenuItemCategory.Contact)
                _backupList.Add(nameof(ConvertContact));

            if ((backupType & MenuItemCategory.History) == MenuItemCategory.History)
                _backupList.Add(nameof(ConvertCallLog));

            if ((backupType & MenuItemCategory.Clendar) == MenuItemCategory.Clendar)
                _backupList.Add(nameof(ConvertCalendar));

            if ((backupType & MenuItemCategory.MMS) == MenuItemCategory.MMS)
                _backupList.Add(nameof(ConvertSMS));
            
            _backupList.Add(nameof(ConvertDeviceInfo));
        }

        public void StartBackup(MenuItemCategory dataType)
        {
            OnStep?.Invoke(AndroidBackupStep.export);
            // DeviceInfo is always requested. Choosing documents also pulls books, so both
            // ConvertDocument and ConvertBook run for that choice.
            dataType |= MenuItemCategory.DeviceInfo;
            if ((dataType & MenuItemCategory.File_Document) == MenuItemCategory.File_Document)
                dataType |= MenuItemCategory.File_Book;

            var androidData = new AndroidData(_ip);
            // All chosen data is fetched before any converter runs, and every converter receives
            // this same object.
            var result = androidData.GetDataService(dataType);
            InitBackup(dataType);
            // Types are found by the name <assembly name>.ConvertBak.<class>. The assembly name
            // must therefore match the namespace root, and each class needs a public constructor
            // taking (SELLEVEXDevice, string, string).
            const string path = "{0}.ConvertBak.{1}";
            totalCount = _backupList.Count;
            foreach (var n in _backupList)
            {
                // This is checked before each converter. A skip ends the loop before the next
                // converter is created, and CompleteEvent then reports false.
                CheckThread();
                if (IsSkip) break;

                var className = path.Format(Assembly.GetExecutingAssembly().GetName().Name, n);
                var task = Guid.NewGuid().ToString("N");

                currentConvert = Assembly.GetExecutingAssembly().CreateInstance(className, false, BindingFlags.Public | BindingFlags.Instance, null,
                    new object[] {result, _ip, _backupPath}, null, null) as IConvert;

                // The handler is attached only for this converter's run. StartConvert is called
                // synchronously, so converters run one at a time in list order and completeCount
                // rises after each one.
                currentConvert.BackupProgressEvent += DownloadProgressEvent;
                currentConvert.StartConvert(task);
                currentConvert.BackupProgressEvent -= DownloadProgressEvent;
                completeCount += 1;
            }

            string filepath = null;
            try
            {
                // If packing throws, filepath stays null and CompleteEvent receives null; the
                // finally block deletes the folder either way.
                filepath = BuildBAK();
                File.Exists(filepath);
            }
            catch (Exception e)
            {

            }
            finally
            {
                DeleteBackTmepFiles();
            }

            // The first argument is false when the run was skipped or packing failed.
            CompleteEvent?.Invoke(!IsSkip && filepath != null, filepath);
        }

        private void DeleteBackTmepFiles()
        {
            // Deletion runs on a separate thread, and only when the path is longer than four
            // characters, so a short path such as the drive root C:\ is never removed. The .bak
            // file sits beside the folder, not inside it, so the deletion leaves it in place.
            if (_backupPath.Length > 4)
            {
                FunctionInvoke.InvokeByThread(() =>
                {
                    FolderTool.DeleteFolder(_backupPath);
                }, "Delete_AndroidBackup_TmepFiles");
            }
        }

        /// <summary>
        /// Packs the whole backup folder into a file with .bak appended to the folder path, so C:\b
        /// becomes C:\b.bak. Packing progress is reported through Bak_Progress.
        /// </summary>
        private string BuildBAK()
        {
            OnStep?.Invoke(AndroidBackupStep.pack);
            FolderToPackTool zipTask = new FolderToPackTool();
            zipTask.Progress += Bak_Progress;
            
            string backFileName = this._backupPath + ".bak";
            
            zipTask.CompressFolder(_backupPath, backFileName,
                OperationOutType.Part2);

            return backFileName;
        }

        private void Bak_Progress(double packProgress)
        {
            // Maps packing progress from 0–100 onto 80–100 overall; 50 gives 80 + 10 = 90.
            var progress = 80 + packProgress * 0.2;
            BackupProgress?.Invoke("", "", progress);
        }

        private void DownloadProgressEvent(BackupProgressEventArgs args)
        {
            // Each converter gets an equal share of the first 80%. With 4 converters, 1 done and
            // the current one at 50, the result is (1 + 0.5) / 4 * 100 = 37.5, which is reported
            // as 30.
            var progress = (completeCount + args.progress / 100) / totalCount * 100;
            BackupProgress?.Invoke(args.TaskId, args.Name, progress * 0.8);
        }

        /// <summary>
        /// Does nothing before the first converter is created.
        /// </summary>
        public override void OnThreadPaused()
        {
            currentConvert?.PauseThread();
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            currentConvert?.SkipThread(handle, null);
        }


    }
}
