/*
 * Downloads each compressed file listed on the device into a Zips tree under the backup folder,
 * mirroring its parent folder, with at most six downloads running at once. For each file the loop
 * takes a slot and hands the download to FunctionInvoke.InvokeByThread. On success, the item with
 * its new relative DPath is added to the record that is saved as the Zip list file. The save
 * happens once every download has finished or the run is skipped. Progress is byte-based because
 * _totalSize comes from the listed file sizes.
 */
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Internet.NetworkToolkit;
using calriVio.Utilities.ThreadInvoke;
using System;
using System.IO;
using System.Linq;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    /// <summary>
    /// 备份压缩文件
    /// </summary>
    class ConvertZip:IConvert
    {
        public ConvertZip(SELLEVEXDevice selleVexDevice, string ip, string backupPath):base(selleVexDevice,ip,backupPath)
        {

        }
        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var zips = new SELLEVEXDevice();
            totalDownloadCount = _selleVexDevice.Zipped.Count;
            _totalSize = _selleVexDevice.Zipped.Sum(I => I.DFileSize);
            if (totalDownloadCount == 0)
            {
                // An empty list returns before SaveBak, so no Zip list file is written.
                return true;
            }

            foreach (var zipInfo in _selleVexDevice.Zipped)
            {
                SemaphoreWaitOne();
                if (IsSkip)
                {
                    StopWaitTaskFinished();
                    break;
                }
                CheckThread();
                var zip = zipInfo;
                var zipId = Guid.NewGuid().ToString("N");
                FunctionInvoke.InvokeByThread(() =>
                {
                    var url = string.Format("http://{0}{1}", _ip, zip.DDownloadUrl);
                    var savePath = GetSavePath(zip);
                    DownloadFile(zipId, url, savePath);
                    // DPath is relative to the backup folder and uses forward slashes: with backup
                    // path D:\Bak, D:\Bak\Card\Zips\a.zip gives /Card/Zips/a.zip.
                    zip.DPath =  savePath.Replace(_backupPath, "").Replace("\\", "/");

                }, callback: (bool r) => { if (r) { lock (zips.Zipped) { zips.Zipped.Add(zip); } } OnCompleted(zipId, r); });

            }

            WaitTaskFinished();
            lock (zips.Zipped)
            {
                SaveBak(zips, PhoneTrans.Enums.DeviceData.MenuItemCategory.Zip);
            }
            return true;
        }

        private string GetSavePath(SELLEVEXDocument zip)
        {
            var zipsRoot = Path.Combine(_backupPath, "Card", "Zips");
            var dirPath = Path.Combine(zipsRoot, AndroidPathUtil.CutAndroidPath(zip.DParentName));

            // The folder and the full file path are each checked, so neither the parent name nor
            // DName can lead outside the Zips tree.
            CheckInsideFolder(zipsRoot, dirPath);
            var filename = zip.DName;
            var savePath = Path.Combine(dirPath, filename);
            CheckInsideFolder(zipsRoot, savePath);
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            return savePath;
        }

        private static void CheckInsideFolder(string baseDir, string path)
        {
            var root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!full.Equals(root, StringComparison.OrdinalIgnoreCase) && !full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Path is outside the backup folder: " + path);
        }

        public override void OnCurretnThreadSkiped(Utilities.ThreadOperation.ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }
    }
}
