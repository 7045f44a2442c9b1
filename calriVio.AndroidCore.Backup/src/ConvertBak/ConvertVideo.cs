/*
 * Downloads every video listed on the device into a Videos tree under the backup folder, at most
 * six at a time through the base class's slots. Only videos whose callback reports success are
 * added to the record saved as the video list file. Each video's folder is built from its
 * on-device path, checked to stay inside that tree and created if needed. After the download,
 * MPath is set to the file's location relative to the backup folder. Progress is reported by
 * bytes, because _totalSize is filled from the listed sizes.
 */
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Internet.NetworkToolkit;
using calriVio.Utilities.ThreadInvoke;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    /// <summary>
    /// 备份视频
    /// </summary>
    class ConvertVideo:IConvert
    {
        public ConvertVideo(SELLEVEXDevice selleVexDevice, string ip, string backupPath):base(selleVexDevice,ip,backupPath)
        {

        }
        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var video = new SELLEVEXDevice();
            totalDownloadCount = _selleVexDevice.Video.Count;
            // A nonzero total switches DownloadFile to byte-based progress across all videos.
            _totalSize = _selleVexDevice.Video.Sum(I => I.MSize);
            // With no videos the method returns before SaveBak, so no video list file is written.
            if (totalDownloadCount == 0)
            {
                return true;
            }

            foreach (var videoInfo in _selleVexDevice.Video)
            {
                var imbvideo = videoInfo;
                SemaphoreWaitOne();
                if (IsSkip)
                {
                    StopWaitTaskFinished();
                    break;
                }
                CheckThread();
                var msgId = Guid.NewGuid().ToString("N");
                FunctionInvoke.InvokeByThread(() =>
                {
                    var url = string.Format("http://{0}{1}", _ip, imbvideo.MDownloadUrl);
                    var savePath = GetSavePath(imbvideo);
                    DownloadFile(msgId, url, savePath);
                    // With backup path D:\Bak, D:\Bak\Card\Videos\a.mp4 becomes
                    // /Card/Videos/a.mp4.
                    imbvideo.MPath = savePath.Replace(_backupPath, "").Replace("\\", "/");

                }, threadName: "BackupVideo", callback: (bool r) =>
                {
                    if (r) { lock (video.Video) { video.Video.Add(imbvideo); } }
                    OnCompleted(msgId, r);
                });

            }
            WaitTaskFinished();
            lock (video.Video)
            {
                SaveBak(video, PhoneTrans.Enums.DeviceData.MenuItemCategory.Video);
            }
            return true;
        }


        private string GetSavePath(SELLEVEXMedia imbvideo)
        {
            var videosRoot = Path.Combine(_backupPath, "Card", "Videos");
            var dirPath = Path.Combine(videosRoot, HttpUtility.UrlDecode(AndroidPathUtil.CutAndroidPath(imbvideo.MUrl), Encoding.UTF8));

            var savePath = Path.Combine(dirPath);
            CheckInsideFolder(videosRoot, savePath);
            // Removing the video name from the full path leaves its folder, which is checked again
            // and then created.
            var path = savePath.Replace(imbvideo.MName, "");
            CheckInsideFolder(videosRoot, path);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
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
