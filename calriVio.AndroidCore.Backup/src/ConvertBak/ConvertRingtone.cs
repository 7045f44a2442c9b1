/*
 * Downloads each ringtone listed in the fetched data into one flat Card/Ringtones folder under the
 * backup folder, then saves the list of ringtones that downloaded under the File_Wallpaper
 * category. Each download starts on a worker thread after SemaphoreWaitOne. The completion
 * callback adds the ringtone to the saved list only when it succeeded. A skip request stops
 * queuing further downloads.
 */
using System;
using System.IO;
using System.Linq;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Internet.NetworkToolkit;


using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertRingtone : IConvert
    {
        public ConvertRingtone(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var savedRingtoneList = new SELLEVEXDevice();
            totalDownloadCount = _selleVexDevice.Ringtone.Count;
            // With no ringtones the method returns true and saves nothing.
            _totalSize = _selleVexDevice.Ringtone.Sum(I => I.MSize);
            if (totalDownloadCount == 0)
            {
                return true;
            }


            foreach (var ringtone in _selleVexDevice.Ringtone)
            {
                SemaphoreWaitOne();
                if (IsSkip)
                {
                    StopWaitTaskFinished();
                    break;
                }

                CheckThread();
                var selleVexRingtone = ringtone;
                var task = Guid.NewGuid().ToString("N");


                FunctionInvoke.InvokeByThread(() =>
                {
                    var pathName = string.Format("http://{0}{1}", _ip, selleVexRingtone.MDownloadUrl);
                    var fileFullPath = GetSavePath(selleVexRingtone);
                    DownloadFile(task, pathName, fileFullPath);

                    var folderName = Path.Combine("Card", "Ringtones");
                    // MPath is relative with forward slashes and no leading slash, for example
                    // Card/Ringtones/ring.mp3, whatever the phone path was.
                    selleVexRingtone.MPath = Path.Combine(folderName, selleVexRingtone.MName).Replace("\\", "/");

                }, null, true, null, (r) =>
                {
                    if (r)
                    {
                        lock (savedRingtoneList.Ringtone) { savedRingtoneList.Ringtone.Add(selleVexRingtone); }
                    }

                    OnCompleted(task, r);
                });
            }

            WaitTaskFinished();

            // Saved after WaitTaskFinished, so it lists the ringtones the callbacks recorded.
            lock (savedRingtoneList.Ringtone)
            {
                SaveBak(savedRingtoneList, MenuItemCategory.File_Wallpaper);
            }
            return true;
        }

        /// <summary>
        /// Files are placed by MName alone, so two ringtones with the same name map to one path. A
        /// name whose .. segments lead outside the backup folder throws.
        /// </summary>
        private string GetSavePath(SELLEVEXMedia selleVexRingtone)
        {
            // Removing MName from the joined path gives the folder to create, which is checked
            // again before it is made.
            var folderName = GetPathInBackupFolder(Path.Combine(Path.Combine(_backupPath, "Card", "Ringtones"), selleVexRingtone.MName));
            var directory = GetPathInBackupFolder(folderName.Replace(selleVexRingtone.MName, ""));
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            return folderName;
        }

        /// <summary>
        /// Throws IOException unless the resolved path starts with the resolved root plus a
        /// separator, ignoring case. It returns the path unchanged.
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
