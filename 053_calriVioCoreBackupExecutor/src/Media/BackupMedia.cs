/*
 * Backs up the media that the device's media database lists (music, videos, books, ringtones,
 * voice memos ...) beside a device backup: each file is copied from the device into
 * <backup>\<_mediaFolderName>\<media type number>\, where the restore and the backup query look
 * for them by that number. Progress runs from 0 to 100 over the bytes copied.
 */
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Utilities.FileOperation;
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

        private readonly string _deviceNumber;

        private IPod _pod;

        public event Action<double> Progress;

        /// <param name="deviceNumber">the device's key among the connected devices</param>
        public BackupMedia(string deviceNumber)
        {
            _deviceNumber = deviceNumber;
        }

        public void Backup(string backupPath)
        {
            _pod = CIPodManager.getInstance().GetCIPodByKey(_deviceNumber);
            if (_pod == null)
            {
                throw new InvalidOperationException("device <" + _deviceNumber + "> is not connected");
            }

            List<Track> tracks = _pod.Tracks?.Where(t => !string.IsNullOrEmpty(t.FilePath)).ToList() ?? new List<Track>();
            double total = tracks.Sum(t => (double)t.FileSize.ByteCount);
            double copied = 0;
            Trace.TraceInformation(string.Format("backup media: {0} file(s) to <{1}>", tracks.Count, backupPath));
            foreach (Track track in tracks)
            {
                CheckThread();
                if (IsSkip)
                {
                    break;
                }

                string folder = Path.Combine(backupPath, _mediaFolderName, ((uint)track.MediaType).ToString());
                Directory.CreateDirectory(folder);
                string target = FileTool.GetAvailableFilePath(Path.Combine(folder, Path.GetFileName(track.FilePath)));
                if (_pod.FileSystem.FileExists(track.FilePath))
                {
                    _pod.FileSystem.CopyFileFromDevice(track.FilePath, target);
                }
                else
                {
                    Trace.TraceWarning("backup media: <" + track.FilePath + "> is not on the device");
                }

                copied += track.FileSize.ByteCount;
                Progress?.Invoke(total > 0 ? copied / total * 100 : 100);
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
