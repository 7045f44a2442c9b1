/*
 * Copies the files behind the picked items from an iOS device to the save folder over the device's
 * file system. Album photos and standalone files are gathered into one list, then copied one after
 * another on the calling thread. Device folders are compressed into one file, and single files are
 * copied directly. Both paths feed byte counts into shared totals, from which one overall
 * percentage is reported. Completion is raised after the loop ends or a skip stops it.
 */
namespace calriVio.MobileExport
{
    using calriVio.Core.iPhoneData;
    using calriVio.Core.iPhoneData.Transfer.MediaTrans;
    using IPodDevice = calriVio.Core.iPhoneData.IPodDevice;
    using calriVio.DeviceConnectionManage;
    using calriVio.Utilities.FileOperation;
    using calriVio.Utilities.ThreadOperation;
    using PhoneTrans.Enums.DeviceData;
    using Shared.BasicData;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;

    public class iOSExportService : AbstractExport
    {
        private const int ConcurrenNumber = 1;
        private IntPtr _AFCHandle;
        private string _saveDir;
        private calriVio.Core.iPhoneData.IPod _pod;
        /// <summary>
        /// Shared by both progress handlers so folder compression and file copies add to one
        /// percentage; reset at the start of each export.
        /// </summary>
        private double _totalSize;
        private double _downloadedSize;

        public override event EventHandler<DownloadCompletedEventArgs> DownloadCompletedEvent;

        public override event EventHandler<DownloadingInfoEventArgs> DownloadingPrgressEvent;

        public iOSExportService(string serialNumber, string saveDir)
        {
            // The device object is captured once. Its file system serves every existence check,
            // copy and progress event during Export.
            this._pod = DeviceManager.Instance.GetDevice(serialNumber).IPod;
            this._AFCHandle = this._pod.iPhoneObject.AFCHandle;
            this._saveDir = saveDir;
        }

        public override void Export(Dictionary<MenuItemCategory, List<object>> datas)
        {
            // The folder is created per export, so it is made even when the picked items contain
            // nothing to copy.
            Directory.CreateDirectory(this._saveDir);
            var files = new List<UniversalFileBase>();
            // Unlike the Android exporter, message attachments are not gathered here, only albums
            // and file items.
            foreach (var item in datas.Values)
            {
                if ((item != null) && (item.Count != 0))
                {
                    item.ForEach(delegate (object p) {
                        UniversalPhotoAlbum photoAlbum = p as UniversalPhotoAlbum;
                        if (photoAlbum != null)
                        {
                            var udfs = photoAlbum.Photos == null ? null : photoAlbum.Photos.OfType<UniversalFileBase>().ToList<UniversalFileBase>();
                            if (udfs != null)
                            {
                                files.AddRange(udfs);
                            }
                        }
                        else
                        {
                            UniversalFileBase udf = p as UniversalFileBase;
                            if (udf != null)
                            {
                                files.Add(udf);
                            }
                        }
                    });
                }
            }
            if (!files.Any<UniversalFileBase>())
            {
                DownloadCompletedEvent?.Invoke(this, new DownloadCompletedEventArgs());
            }
            else
            {
                // Runs synchronously, so completion below is raised only after every copy has
                // returned or a skip has ended the loop.
                this.Export(files);
                DownloadCompletedEvent?.Invoke(this, new DownloadCompletedEventArgs());
            }
        }

        private void Export(List<UniversalFileBase> files)
        {
            int success = 0;
            int totalCount = files.Count;
            this._totalSize = files.Sum<UniversalFileBase>(I => I.Size);
            this._downloadedSize = 0.0;
            // Compresses device folders into a single local file and reports bytes through its own
            // event.
            DeviceZipClass zip = new DeviceZipClass(this._pod);
            zip.FileProcessValueEvent += new DeviceZipClass.FileProcessValueHandler(this.DeviceZipClass_FileProcessValueEvent);
            // Removed again after the loop, so a later export on the same device does not add its
            // bytes twice.
            this._pod.FileSystem.FileCopyProgress += new IPodDevice.FileSystems.FileCopyProgressHandler(this.FileSystem_FileCopyProgress);
            try
            {
                foreach (var item in files)
                {
                    base.CheckThread();
                    if (base.IsSkip)
                    {
                        break;
                    }

                    var fileName = calriVio.Utilities.Extensions.StringExtension.GetFileNameWithoutExtension(item.FileName);
                    // An item without a usable name gets a random one, so the local path always has a
                    // base name.
                    if (string.IsNullOrEmpty(fileName))
                    {
                        fileName = Guid.NewGuid().ToString("N");
                    }
                    string path = FileTool.GetAvailableFilePath(Path.Combine(this._saveDir, fileName + item.Extension));
                    // Path is set before copying, so an item whose device path is neither a folder nor
                    // a file still points at a local path that was never written.
                    item.Path = path;
                    if (this._pod.FileSystem.DirectoryExists(item.PathInDevice))
                    {
                        zip.CompressDeviceFolderFiles(item.PathInDevice, path);
                        success++;
                    }
                    else if (this._pod.FileSystem.FileExists(item.PathInDevice))
                    {
                        _pod.FileSystem.CopyFileFromDevice(item.PathInDevice, path);
                        success++;
                    }
                }
            }
            finally
            {
                zip.FileProcessValueEvent -= new DeviceZipClass.FileProcessValueHandler(this.DeviceZipClass_FileProcessValueEvent);
                this._pod.FileSystem.FileCopyProgress -= new IPodDevice.FileSystems.FileCopyProgressHandler(this.FileSystem_FileCopyProgress);
            }
            Trace.TraceInformation(string.Format("export from android, T({0})-S({1})-F({2})", totalCount, success, totalCount - success));
        }

        private void FileSystem_FileCopyProgress(long fileLength, long bytesTransferred, int byteCopy)
        {
            // byteCopy is the size of the latest chunk. For example, 500000 bytes copied out of a
            // 2000000-byte total reports 25.
            this._downloadedSize += byteCopy;
            if (this._totalSize > 0)
                DownloadingPrgressEvent?.Invoke(this, new DownloadingInfoEventArgs { Progress = Math.Round((this._downloadedSize / this._totalSize) * 100.0, 2) });
        }

        /// <summary>
        /// Same accounting as file copies, so bytes from compressed folders count toward the same
        /// overall percentage.
        /// </summary>
        private void DeviceZipClass_FileProcessValueEvent(long fileLength, int byteCopy)
        {
            this._downloadedSize += byteCopy;
            if (this._totalSize > 0)
                DownloadingPrgressEvent?.Invoke(this, new DownloadingInfoEventArgs { Progress = Math.Round((this._downloadedSize / this._totalSize) * 100.0, 2) });
        }

        /// <summary>
        /// Skips are handled by the IsSkip check in the copy loop, so nothing is done here.
        /// </summary>
        public override void OnCurretnThreadSkiped(calriVio.Utilities.ThreadOperation.ThreadHandle handle)
        {
        }

        /// <summary>
        /// Nothing is done on pause beyond what CheckThread already handles.
        /// </summary>
        public override void OnThreadPaused()
        {
        }
    }
}
