/*
 * Saves photo albums by copying each photo off the device into a per-album folder under the backup
 * folder, then serializing the album list with each photo's Path pointing at its copy; Query
 * reverses this. Backup sums photo sizes into TotalSize and listens to the device file system's
 * copy-progress event, so every copied chunk adds to CopyedSize and reports a percentage. Backup
 * and Query build each album folder name the same way, from "Title:" plus the title passed through
 * EncryptString, which is what lets Query find the copies again. The progress handler is removed
 * in a finally block, so it is detached even when the loop throws.
 */
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.ThreadOperation;

namespace calriVio.Core.BackupExecutor.Signle.Category
{
    class SPhoto : Base
    {
        /// <summary>
        /// Both names pass through GetFolderName: this one names the serialized album list, and
        /// _domainFolderName names the folder holding the copied photos.
        /// </summary>
        private const string _domainName = "calriVio.Photo";
        private const string _domainFolderName = "calriVio.Photo.Attachment";

        /// <summary>
        /// Set from deviceNumber on each Backup; its copy-progress event is handled only while the
        /// copy loop runs.
        /// </summary>
        private iPhoneData.IPod _pod;
        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            var albumList = new List<UniversalPhotoAlbum>();
            Data.ForEach(item =>
            {
                var im = item as UniversalPhotoAlbum;
                if (im != null)
                {
                    albumList.Add(im);
                }
            });
            // Uses += so size already in TotalSize is kept; e.g. photos of 3 MB and 1 MB give 4
            // MB, and once 1 MB is copied the handler reports 25.
            TotalSize += albumList.Sum(p => p.Photos.Sum(q => q.Size));
            _pod = CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            _pod.FileSystem.FileCopyProgress +=FileSystem_FileCopyProgress;
            try
            {
                var attachmentFolder = Path.Combine(saveFolder, GetFolderName(_domainFolderName));
                foreach (var album in albumList)
                {
                    CheckThread();
                    // On a skip the remaining albums are not copied, but the list is still
                    // serialized after the loop, with unreached photos keeping whatever Path they
                    // had.
                    if (IsSkip)
                    {
                        _pod.SkipCopy();
                        break;
                    }
                    // A null title becomes an empty string so the folder name can be built; Query
                    // does the same, so both sides produce the same folder.
                    if (album.Title == null)
                    {
                        album.Title = "";
                    }
                    var albumFolder = Path.Combine(attachmentFolder, ("Title:" + album.Title).EncryptString());
                  
                    Directory.CreateDirectory(albumFolder);
                    album.Photos.ForEach(uf =>
                    {
                        var destination = FileTool.GetAvailableFilePath(Path.Combine(albumFolder, uf.FileName.GetFileNameWithoutExtension() + uf.Extension));
                        try
                        {
                            _pod.FileSystem.CopyFileFromDevice(uf.PathInDevice, destination);
                            uf.Path = destination;
                        }
                        catch (Exception ex)
                        {
                            // A failed copy is only logged: that photo's Path is left unchanged
                            // and the next photo is copied.
                            Trace.TraceError("copy photo from device failed:" + ex.Message);
                        }
                    });
                }
            }
            finally
            {
                _pod.FileSystem.FileCopyProgress -= FileSystem_FileCopyProgress;
            }

            var libraryBackupFolder = Path.Combine(saveFolder, GetFolderName(_domainName));

            // Serialized after the copies so each saved photo's Path points at its copy in the
            // backup folder.
            return SerializeModel(albumList, libraryBackupFolder);
        }

        void FileSystem_FileCopyProgress(long fileLength, long bytesTransferred, int byteCopy)
        {
            // Only byteCopy is used; fileLength and bytesTransferred are ignored.
            CopyedSize += byteCopy;
            OnProgress((CopyedSize / TotalSize) * 100);
        }

        /// <summary>
        /// Skips are handled inside the copy loop through IsSkip, so these overrides have empty
        /// bodies.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }

        public override List<object> Query(MenuItemCategory category, string backupPath, CancellationTokenSource cancellation)
        {
            var libraryBackupFolder = Path.Combine(backupPath, GetFolderName(_domainName));
            // The list path is the domain folder path with _suffix appended; if nothing is read,
            // albums is null and the method returns null.
            var albums = DeserializationModel<List<UniversalPhotoAlbum>>(libraryBackupFolder + _suffix);
            var attachmentFolder = Path.Combine(backupPath, GetFolderName(_domainFolderName));

            if (albums != null)
            {
                for (int i = 0; i < albums.Count; i++)
                {
                    if (albums[i].Title == null)
                    {
                        albums[i].Title = "";
                    }
                    var albumFolder = Path.Combine(attachmentFolder, ("Title:" + albums[i].Title).EncryptString());
                   
                    if (albumFolder.IsExistsFolder())
                    {
                        var files = Directory.GetFiles(albumFolder);
                        foreach (var file in files)
                        {
                            // A photo whose stored file name matches a file in the album folder
                            // gets that file's current full path, so paths follow the backup's
                            // present location; photos with no matching file keep their stored
                            // Path.
                            var photo = albums[i].Photos.FirstOrDefault(p => Path.GetFileName(p.Path) == Path.GetFileName(file));
                            if (photo != null)
                            {
                                photo.Path = file;
                            }
                        }
                    }
                    else
                    {
                        // Albums whose folder is missing are dropped; i is decremented so the
                        // element that shifts into slot i is checked, e.g. removing index 2 of 5
                        // moves the old index 3 to 2, and the loop checks 2 again.
                        albums.RemoveAt(i); i--;
                    }

                }
            }

            return albums == null ? null : albums.OfType<object>().ToList();
        }
    }
}
