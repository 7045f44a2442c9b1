/*
 * Downloads each audio file listed in the fetched data into Card/Musics under the backup folder,
 * rebuilding the phone path from the item's MUrl, and then saves the list of files that
 * downloaded. Each download starts on a worker thread after SemaphoreWaitOne. The completion
 * callback adds the item to the saved list only on success. Paths are checked to stay inside the
 * backup folder before folders are created.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;


using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertMusic : IConvert
    {
        public ConvertMusic(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var savedAudioList = new SELLEVEXDevice();
            totalDownloadCount = _selleVexDevice.Audio.Count;
            // With no audio items the method returns true and nothing is saved.
            _totalSize = _selleVexDevice.Audio.Sum(I => I.MSize);
            if (totalDownloadCount == 0)
            {
                return true;
            }

            foreach (var audio in _selleVexDevice.Audio)
            {

                SemaphoreWaitOne();
                if (IsSkip)
                {
                    StopWaitTaskFinished();
                    break;
                }

                CheckThread();
                var selleVexAudio = audio;
                string task = Guid.NewGuid().ToString("N");


                FunctionInvoke.InvokeByThread(() =>
                {
                    var selleVexAudioUrl = string.Format("http://{0}{1}", _ip, selleVexAudio.MDownloadUrl);
                    var fileFullPath = GetSavePath(selleVexAudio);
                    DownloadFile(task, selleVexAudioUrl, fileFullPath);

                    // MPath becomes relative with forward slashes. For example,
                    // C:\b\Card\Musics\Music/song.mp3 gives /Card/Musics/Music/song.mp3.
                    selleVexAudio.MPath = fileFullPath.Replace(_backupPath, "").Replace("\\", "/");

                }, null, true, null, (r) =>
                {
                    if (r)
                    {
                        lock (savedAudioList.Audio) { savedAudioList.Audio.Add(selleVexAudio); }
                    }

                    OnCompleted(task, r);
                });

            }

            WaitTaskFinished();

            // Saved after WaitTaskFinished, so it holds the items the callbacks recorded.
            lock (savedAudioList.Audio)
            {
                SaveBak(savedAudioList, MenuItemCategory.File_Audio);
            }
            return true;
        }

        private string GetSavePath(SELLEVEXMedia selleVexAudio)
        {
            // The cut phone path is URL-decoded as UTF-8 and then joined under Card/Musics. For
            // example, Music/My%20Song.mp3 becomes Music/My Song.mp3. The decoded path is checked,
            // not the encoded one.
            var pathUrlPath = AndroidPathUtil.CutAndroidPath(selleVexAudio.MUrl);
            var folderName = Path.Combine(Path.Combine(_backupPath, "Card", "Musics"), HttpUtility.UrlDecode(pathUrlPath, Encoding.UTF8));
            folderName = GetPathInBackupFolder(folderName);
            // Removing every occurrence of MName from the file path leaves the folder to create,
            // which is checked again before Directory.CreateDirectory.
            var directory = GetPathInBackupFolder(folderName.Replace(selleVexAudio.MName, ""));
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            return folderName;
        }

        /// <summary>
        /// Throws IOException unless the resolved path is under the resolved root plus a trailing
        /// separator, compared ignoring case. It returns the path unchanged.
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
