/*
 * Downloads every photo of every album in the fetched data into Card/Photos under the backup
 * folder, following the phone path from each photo's PUrl, and then saves the albums with the
 * photos that downloaded. Photos start on worker threads after SemaphoreWaitOne. Each completion
 * callback adds its photo to the album copy it belongs to only when the download succeeded. Paths
 * are decoded, stripped of a filetype query and checked to stay inside the backup folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Internet.NetworkToolkit;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertPhoto : IConvert
    {
        public ConvertPhoto(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            SELLEVEXDevice savedPhotoList = new SELLEVEXDevice();

            // Counts and sizes are summed over all albums; when no album holds a photo, the method
            // returns true and saves nothing.
            totalDownloadCount = _selleVexDevice.Album.Sum(p => p.Photo.Count);
            _totalSize = _selleVexDevice.Album.Sum(I => I.Photo.Sum(p => p.PSize));
            if (totalDownloadCount == 0)
            {
                return true;
            }

            foreach (var album in _selleVexDevice.Album)
            {

                // Skip is checked between albums too. The inner break only leaves the current
                // album's photo loop, and this check then ends the outer loop.
                if (IsSkip)
                {
                    break;
                }
                CheckThread();
                var selleVexAlbum = album;

                // A copy of each source album, without its photos, collects only the photos that
                // downloaded. It is added to the saved list before its photos arrive, so an album
                // with no successful photos is saved empty.
                var emptyAlbum = selleVexAlbum.Clone();
                emptyAlbum.Photo.Clear();
                savedPhotoList.Album.Add(emptyAlbum);
                foreach (var images in selleVexAlbum.Photo)
                {
                    SemaphoreWaitOne();
                    if (IsSkip)
                    {
                        StopWaitTaskFinished();
                        break;
                    }

                    CheckThread();
                    var image = images;
                    var task = Guid.NewGuid().ToString();

                    FunctionInvoke.InvokeByThread(() =>
                    {
                        var pathName = string.Format("http://{0}{1}", _ip, image.PDownloadUrl);
                        var fileFullPath = GetSavePath(image);
                        
                        DownloadFile(task, pathName, fileFullPath);

                        // With root C:\b, the path C:\b\Card\Photos\DCIM/a.jpg becomes
                        // \Card\Photos\DCIM. Joining it with PName and swapping separators then
                        // gives /Card/Photos/DCIM/a.jpg.
                        var newFileFullPath = fileFullPath.Replace(_backupPath, "").Replace("/" + image.PName, "");
                        image.PPath = Path.Combine(newFileFullPath, image.PName).Replace("\\", "/");

                    }, null, true, null, (r) =>
                    {
                        if (r)
                        {
                            lock (savedPhotoList) { emptyAlbum.Photo.Add(image); }
                        }

                        OnCompleted(task, r);
                    });
                }

            }

            WaitTaskFinished();

            // This runs after WaitTaskFinished, so the albums hold the photos the callbacks added.
            lock (savedPhotoList)
            {
                SaveBak(savedPhotoList, MenuItemCategory.File_Image);
            }
            return true;
        }

        private string GetSavePath(SELLEVEXAlbum.Types.Photo photo)
        {
            var pathUrlPath = AndroidPathUtil.CutAndroidPath(photo.PUrl);
            // URL-decoding as UTF-8 turns escapes such as %20 into the characters they encode
            // before the path is used on disk.
            pathUrlPath = HttpUtility.UrlDecode(pathUrlPath, Encoding.UTF8);
            var folderName = Path.Combine(Path.Combine(_backupPath, "Card", "Photos"), pathUrlPath);
            // Everything from ?filetype= onward is dropped so the query part of the URL does not
            // end up in the file name.
            if (folderName.Contains("?filetype="))
            {
                folderName = folderName.Remove(folderName.IndexOf("?filetype="));
            }
            folderName = GetPathInBackupFolder(folderName);
            // Removing PName from the checked file path leaves the folder to create, and that
            // folder is checked too.
            var directory = GetPathInBackupFolder(folderName.Replace(photo.PName, ""));
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            return folderName;
        }

        /// <summary>
        /// Resolves both paths and throws IOException unless the path lies under the root plus a
        /// trailing separator, so C:\b2 does not match C:\b. The original path is returned.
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
