/*
 * Backs up the media files of one category by copying each from the device into a category folder,
 * then serializing the file records beside them with their Path fields pointing at the copies.
 * Device folders are compressed into a single file and plain files are copied directly. Both
 * routes report bytes through one handler, which adds to CopyedSize and measures it against
 * TotalSize. Query reloads the records and repoints each Path at the file of the same name now in
 * the category folder.
 */
using calriVio.Core.Backup.Model;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;
using calriVio.Core.iPhoneData.Transfer.MediaTrans;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using PhoneTrans.Enums.DeviceData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Shared.BasicData;

namespace calriVio.Core.BackupExecutor.Signle.Category
{
    class SMedia : Base
    {
        const string _domainName = "calriVio.Media.Attachment";

        IPod _pod;
        /// <summary>
        /// Maps each supported category to the folder name its files and model are saved under;
        /// Backup and Query both reject any category missing here.
        /// </summary>
        Dictionary<MenuItemCategory, string> _info = new Dictionary<MenuItemCategory, string>();

        public SMedia()
        {
            _info.Add(MenuItemCategory.Music, "calriVio.Music");
            _info.Add(MenuItemCategory.Video, "calriVio.Video");
            _info.Add(MenuItemCategory.IPodVideo, "calriVio.Podcast");
            _info.Add(MenuItemCategory.IBook, "calriVio.Book");
            _info.Add(MenuItemCategory.IAudiobook, "calriVio.AudioBook");
            _info.Add(MenuItemCategory.Ringtones, "calriVio.Ringtone");
            _info.Add(MenuItemCategory.VoiceMemos, "calriVio.VoiceMemos");
        }

        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            if (!_info.ContainsKey(category))
            {
                Trace.TraceError(string.Format("the category <{0}> is not support", category));
                return false;
            }

            string backupFolder = Path.Combine(saveFolder, GetFolderName(_info[category]));
            Directory.CreateDirectory(backupFolder);

            List<UniversalFileBase> files = new List<UniversalFileBase>();

            // Files come from loose file items and from the members of playlists and video
            // collections; other items are skipped, and a file in two playlists is added twice.
            Data.ForEach((object item) =>
            {
                if (item is UniversalFileBase)
                {
                    files.Add(item as UniversalFileBase);
                    return;
                }
                if (item is UniversalPlaylist)
                {
                    UniversalPlaylist u = item as UniversalPlaylist;
                    files.AddRange(u.Musics);
                    return;
                }
                if (item is UniversalVideoCollection)
                {
                    var videoCollection = item as UniversalVideoCollection;
                    files.AddRange(videoCollection.Videos);
                    return;
                }

            });

            // TotalSize is the progress denominator: 30 MB copied of 120 MB gives 25.
            this.TotalSize = files.Sum(p => p.Size);
            this.CopyedSize = 0;

            // Both progress sources are hooked before the loop and unhooked after it, so later
            // copies on the same device no longer feed this instance's progress.
            _pod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            _pod.FileSystem.FileCopyProgress += FileSystem_FileCopyProgress;
            DeviceZipClass z = new DeviceZipClass(_pod);
            z.FileProcessValueEvent += this.DeviceZipClass_FileProcessValueEvent;
            foreach (var item in files)
            {
                CheckThread();

                // On skip, the device copy is told to stop and no further files are taken; the
                // records gathered so far are still serialized below.
                if (IsSkip)
                {
                    _pod.SkipCopy();
                    break;
                }

                string backupFilePath = "";
                try
                {
                    // The saved name is the file name without its extension plus _suffix.
                    backupFilePath = FileTool.GetAvailableFilePath(Path.Combine(backupFolder, item.FileName.GetFileNameWithoutExtension() + _suffix));
                    if (_pod.FileSystem.DirectoryExists(item.PathInDevice))
                    {
                        z.CompressDeviceFolderFiles(item.PathInDevice, backupFilePath);
                    }
                    else
                    {
                        if (_pod.FileSystem.FileExists(item.PathInDevice))
                        {
                            _pod.FileSystem.CopyFileFromDevice(item.PathInDevice, backupFilePath);
                        }
                    }
                    item.Path = backupFilePath;
                }
                catch (Exception e)
                {
                    // A failed copy is logged and the loop moves on, so one bad file does not stop
                    // the rest.
                    Trace.TraceError($"copy file from device failed:{e.Message}\r\nsource: {item.PathInDevice}\r\ndestination: {backupFilePath}");
                }
            }
            _pod.FileSystem.FileCopyProgress -= FileSystem_FileCopyProgress;
            z.FileProcessValueEvent -= this.DeviceZipClass_FileProcessValueEvent;

            // The model is saved inside the category folder, which is where Query looks for it.
            backupFolder = Path.Combine(backupFolder, GetFolderName(_domainName));
            return this.SerializeModel(files, backupFolder);
        }
        void DeviceZipClass_FileProcessValueEvent(long fileLength, int byteCopy)
        {
            // The zip event carries no transferred total, so 0 is passed; the shared handler only
            // uses byteCopy.
            FileSystem_FileCopyProgress(fileLength, 0, byteCopy);
        }
        void FileSystem_FileCopyProgress(long fileLength, long bytesTransferred, int byteCopy)
        {
            this.CopyedSize += byteCopy;
            this.OnProgress(CopyedSize / TotalSize * 100);
        }
        public override void OnCurretnThreadSkiped(Utilities.ThreadOperation.ThreadHandle handle)
        {
            // _pod stays null until Backup has fetched it, hence the null-conditional call.
            _pod?.SkipCopy();
        }

        public override void OnThreadPaused()
        {

        }

        public override List<object> Query(MenuItemCategory category, string backupPath, CancellationTokenSource cancellation)
        {
            if (!_info.ContainsKey(category))
            {
                Trace.TraceError(string.Format("query category <{0}> is not support", category));
                return null;
            }
            // The saved records sit in the category folder under the model name plus _suffix,
            // matching where Backup serialized them.
            string path = Path.Combine(backupPath, GetFolderName(_info[category]), GetFolderName(_domainName));
            var files = this.DeserializationModel<List<UniversalFileBase>>(path + _suffix);
            path = Path.Combine(backupPath, GetFolderName(_info[category]));
            // Records are matched to files in the category folder by file name alone, so a moved
            // backup folder still resolves; a record with no matching file keeps its saved Path.
            if (files != null && path.IsExistsFolder())
            {
                string[] newFiles = Directory.GetFiles(path);
                for (int i = 0; i < files.Count; i++)
                {
                    foreach (string file in newFiles)
                    {
                        var match = files.FirstOrDefault(p => Path.GetFileName(p.Path) == Path.GetFileName(file));
                        if (match != null)
                        {
                            match.Path = file;
                        }
                    }
                }
            }

            if (files == null)
            {
                return null;
            }
            return files.OfType<object>().ToList();
        }
    }
}
