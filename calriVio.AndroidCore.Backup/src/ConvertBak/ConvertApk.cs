/*
 * Downloads every APK file listed in the fetched device data over HTTP into Card/Apks under the
 * backup folder, keeping the phone's folder layout, and then saves the list of APKs that
 * downloaded. Each file is fetched on a worker thread after SemaphoreWaitOne. The completion
 * callback adds an item to the saved list only when its download succeeded. Every folder and file
 * path is checked to stay inside the backup folder before it is used.
 */
using System;
using System.IO;
using System.Linq;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;


using calriVio.Utilities.FileOperation;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.ZIP;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertApk : IConvert

    {
        public ConvertApk(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var savedApkList = new SELLEVEXDevice();
            // Both totals are set before any download starts. With no APKs the method returns true
            // without saving a list.
            _totalSize = _selleVexDevice.Apk.Sum(I => I.DFileSize);
            totalDownloadCount = _selleVexDevice.Apk.Count;

            if (totalDownloadCount == 0)
            {
                return true;
            }

            foreach (var apk in _selleVexDevice.Apk)
            {
                // A skip request stops queuing downloads; StopWaitTaskFinished is called before
                // leaving the loop.
                SemaphoreWaitOne();
                if (IsSkip)
                {
                    StopWaitTaskFinished();
                    break;
                }

                CheckThread();
                var selleVexApk = apk;
                var task = Guid.NewGuid().ToString("N");


                FunctionInvoke.InvokeByThread(() =>
                {
                    var selleVexDocumentUrl = string.Format("http://{0}{1}", _ip, selleVexApk.DDownloadUrl);

                    var fileFullPath = GetSavePath(selleVexApk);
                    DownloadFile(task, selleVexDocumentUrl, fileFullPath);
                    // DPath is stored relative to the backup root with forward slashes. For
                    // example, C:\b\Card\Apks\Download\x.apk gives /Card/Apks/Download/x.apk.
                    selleVexApk.DPath = fileFullPath.Replace(_backupPath, "").Replace("\\", "/");
                }, null, true, null, (r) =>
                {
                    if (r)
                    {
                        lock (savedApkList.Apk) { savedApkList.Apk.Add(selleVexApk); }
                    }

                    OnCompleted(task, r);
                });
            }

            WaitTaskFinished();

            // This runs after WaitTaskFinished, so the list it writes holds the items the
            // callbacks added.
            lock (savedApkList.Apk)
            {
                SaveBak(savedApkList, MenuItemCategory.File_Apk);
            }
            return true;
        }

        /// <summary>
        /// The folder is Card/Apks plus the trimmed phone folder. Both the folder and the final
        /// file path pass the containment check before use.
        /// </summary>
        private string GetSavePath(SELLEVEXDocument apk)
        {
            //Creating directory if not exist
            //If file belong to any folder than create folder before save
            var folderName = GetPathInBackupFolder(Path.Combine(_backupPath, "Card", "Apks", AndroidPathUtil.CutAndroidPath(apk.DParentName)));
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

            var fileName = apk.DName;
            return GetPathInBackupFolder(Path.Combine(folderName, fileName));
        }

        /// <summary>
        /// Resolves the path and throws IOException unless it lies under the backup root. The root
        /// gets a trailing separator so that C:\b2 does not count as inside C:\b. The path is
        /// returned as given, not in its resolved form.
        /// </summary>
        private string GetPathInBackupFolder(string path)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(_backupPath) ? "." : _backupPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Path is outside the backup folder.");
            }
            return path;
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
            
        }
    }
}
