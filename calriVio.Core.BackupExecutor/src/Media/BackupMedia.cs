/*
 * Backs up the media that the device's media database lists (music, videos, books, ringtones,
 * voice memos ...) beside a device backup: each file is copied from the device into
 * <backup>\<_mediaFolderName>\<media type number>\, where the restore and the backup query look
 * for them by that number; the playlists go into the music folder's _infoName. Asked for the
 * photo library too, it copies the device's camera roll (DCIM) and the photos synced to it
 * (PhotoData/Sync): photos into the PHOTO folder, videos into the CAMERAROLL folder. Progress runs
 * from 0 to 100 over the bytes copied.
 */
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Utilities.Device;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Plist;
using calriVio.Utilities.ThreadOperation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace calriVio.Core.BackupExecutor.Media
{
    public class BackupMedia : ThreadControl
    {
        public const string _mediaFolderName = "Media";

        /// <summary>
        /// A media folder's groups: a plist whose "Groups" array holds { Name, Items: the names of
        /// the folder's files }, which the restore reads back as playlists or albums and the backup
        /// query leaves out of the folder's media.
        /// </summary>
        public const string _infoName = "info.plist";

        /// <summary>The device's folders of its photo library: the camera roll and the photos synced to it.</summary>
        private static readonly string[] _photoLibraryFolders = { "/DCIM", "/PhotoData/Sync" };

        private readonly string _deviceNumber;

        private IPod _pod;

        public event Action<double> Progress;

        /// <param name="deviceNumber">the device's key among the connected devices</param>
        public BackupMedia(string deviceNumber)
        {
            _deviceNumber = deviceNumber;
        }

        public void Backup(string backupPath, bool isBackupPhotoLibrary = false)
        {
            _pod = CIPodManager.getInstance().GetCIPodByKey(_deviceNumber);
            if (_pod == null)
            {
                throw new InvalidOperationException("device <" + _deviceNumber + "> is not connected");
            }

            // Each file: its device path, the number of its media folder, its size.
            List<Tuple<string, uint, long>> files = (_pod.Tracks?.Where(t => !string.IsNullOrEmpty(t.FilePath)) ?? new List<Track>())
                .Select(t => Tuple.Create(t.FilePath, (uint)t.MediaType, (long)t.FileSize.ByteCount)).ToList();
            if (isBackupPhotoLibrary)
            {
                files.AddRange(PhotoLibraryFiles());
            }
            double total = files.Sum(f => (double)f.Item3);
            double copied = 0;
            // The name each copied file has in its media folder, by its device path.
            Dictionary<string, string> names = new Dictionary<string, string>();
            Trace.TraceInformation(string.Format("backup media: {0} file(s) to <{1}>", files.Count, backupPath));
            foreach (Tuple<string, uint, long> file in files)
            {
                CheckThread();
                if (IsSkip)
                {
                    break;
                }

                string folder = Path.Combine(backupPath, _mediaFolderName, file.Item2.ToString());
                Directory.CreateDirectory(folder);
                string target = FileTool.GetAvailableFilePath(Path.Combine(folder, Path.GetFileName(file.Item1)));
                if (_pod.FileSystem.FileExists(file.Item1))
                {
                    _pod.FileSystem.CopyFileFromDevice(file.Item1, target);
                    names[file.Item1] = Path.GetFileName(target);
                }
                else
                {
                    Trace.TraceWarning("backup media: <" + file.Item1 + "> is not on the device");
                }

                copied += file.Item3;
                Progress?.Invoke(total > 0 ? copied / total * 100 : 100);
            }
            WritePlaylists(Path.Combine(backupPath, _mediaFolderName, ((uint)MediaType.Music).ToString()), names);
        }

        /// <summary>
        /// The photos and videos under the photo library's folders; the rest there (the camera's
        /// sidecar files, the sync's own files) is left.
        /// </summary>
        private List<Tuple<string, uint, long>> PhotoLibraryFiles()
        {
            bool supportVideo = false, supportAudio = false;
            string photos = GetSupportFileTool.GetSupportFile("photos", ref supportVideo, ref supportAudio, false, true);
            string videos = GetSupportFileTool.GetSupportFile("movies", ref supportVideo, ref supportAudio, true, false);
            IPhone phone = _pod.iPhoneObject;
            List<string> paths = new List<string>();
            foreach (string folder in _photoLibraryFolders)
            {
                phone.GetItemPaths(folder, ref paths);
            }

            List<Tuple<string, uint, long>> files = new List<Tuple<string, uint, long>>();
            foreach (string path in paths)
            {
                string pattern = "*" + Path.GetExtension(path).ToLowerInvariant() + ";";
                if (photos.Contains(pattern))
                {
                    files.Add(Tuple.Create(path, (uint)MediaType.PHOTO, phone.GetFileSize(path)));
                }
                else if (videos.Contains(pattern))
                {
                    files.Add(Tuple.Create(path, (uint)MediaType.CAMERAROLL, phone.GetFileSize(path)));
                }
            }
            return files;
        }

        /// <summary>
        /// The device's playlists into the music folder's _infoName, each with the names of its
        /// tracks that were copied; nothing is written when no playlist has one.
        /// </summary>
        private void WritePlaylists(string musicFolder, Dictionary<string, string> names)
        {
            List<object> groups = new List<object>();
            foreach (Playlist playlist in _pod.Playlists?.Where(p => !p.IsMaster) ?? new List<Playlist>())
            {
                List<object> items = playlist.Tracks.Where(t => t.FilePath != null && names.ContainsKey(t.FilePath)).Select(t => (object)names[t.FilePath]).ToList();
                if (items.Count > 0)
                {
                    groups.Add(new Dictionary<string, object> { { "Name", playlist.Name }, { "Items", items } });
                }
            }
            if (groups.Count > 0)
            {
                Directory.CreateDirectory(musicFolder);
                PListReadWrite.writeBinary(new Dictionary<string, object> { { "Groups", groups } }, Path.Combine(musicFolder, _infoName));
            }
        }

        public override void OnThreadPaused()
        {
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            _pod?.SkipCopy();
        }
    }
}
