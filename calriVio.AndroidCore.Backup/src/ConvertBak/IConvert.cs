/*
 * Base class for the backup converters. It holds the device record, phone address and backup
 * folder, runs single-file downloads with progress reporting, and coordinates the parallel
 * downloads a subclass starts. A subclass sets totalDownloadCount, calls SemaphoreWaitOne before
 * each download and OnCompleted from each download's callback, then calls WaitTaskFinished. That
 * call returns once the completed count reaches the total or StopWaitTaskFinished is called on
 * skip. SaveBak then writes the chosen record to a per-category list file.
 */
using Google.Protobuf;
using calriVio.AndroidCore.Backup.Model;
using calriVio.Downloader.Business;
using calriVio.Utilities.ThreadOperation;
using System;
using System.IO;
using System.Threading;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    // Inside calriVio the name Downloader is also a namespace (calriVio.Downloader); this is the class.
    using Downloader = calriVio.Downloader.Business.Downloader;

    public abstract class IConvert:ThreadControl
    {
        public SELLEVEXDevice _selleVexDevice;
        public string _backupPath;
        public string _ip;
        public string _taskID;
        public int totalDownloadCount = 0;
        public int downloadedCount = 0;
        public long _totalSize = 0;
        /// <summary>
        /// Sums the bytes received by all downloads of this converter; it is updated from several
        /// threads at once, hence the Interlocked call.
        /// </summary>
        public long _dSize = 0;
        public event Action<BackupProgressEventArgs> BackupProgressEvent;
        /// <summary>
        /// Six slots cap the number of downloads running at once; each slot taken in
        /// SemaphoreWaitOne is given back in OnCompleted.
        /// </summary>
        private Semaphore _semaphore = new Semaphore(6, 6);
        /// <summary>
        /// Starts unsignalled, so WaitTaskFinished blocks until the last completion or a skip sets
        /// it.
        /// </summary>
        private AutoResetEvent _autoResetEvent = new AutoResetEvent(false);
        public IConvert(SELLEVEXDevice selleVexDevice,string ip, string backupPath)
        {
            _selleVexDevice = selleVexDevice;
            _backupPath = backupPath;
            _ip = ip;
        }
        public void DownloadFile(string taskId, string downloadUrl, string savePath)
        {

            var downloader = new Downloader();

            // Bytes already counted for this one file, so each progress callback adds only the
            // newly received part to the shared total.
            long lastCurrentSize = 0;
            var args = new BackupProgressEventArgs()
            {
                TaskId = taskId,
            };
            args.Name = Path.GetFileName(savePath);
            downloader.DownloadingCallback += new EventHandler<DownloadingInfoEventArgs>((object sender, DownloadingInfoEventArgs e) =>
            {
                this.CheckThread();
                if (IsSkip)
                    downloader.Stop();
                if (_totalSize != 0)
                {
                    // Example: with _totalSize 10485760 and a first report of 512 KiB for a file,
                    // 524288 bytes are added, and progress is 5.0 if nothing else has arrived.
                    System.Threading.Interlocked.Add(ref _dSize, e.CurrentSizeInKiB * 1024 - lastCurrentSize);
                    lastCurrentSize = e.CurrentSizeInKiB * 1024;
                    args.progress = _dSize * 100.0 / _totalSize;
                    OnBackupProgressEvent(args);
                }

            });
            // A failed or stopped download throws, so the converter's thread reports it as not
            // finished and the item is left out of the saved list.
            if (!downloader.Download(taskId, downloadUrl, savePath))
                throw new IOException("download <" + downloadUrl + "> failed");
            // Without sizes, progress is reported once per finished file from the count of
            // completed downloads, so 1 of 4 gives 25.
            if (_totalSize == 0)
            {
                args.progress = (downloadedCount + 1) * 100.0 / totalDownloadCount;
                OnBackupProgressEvent(args);
            }

        }
        protected void OnBackupProgressEvent(BackupProgressEventArgs args)
        {
            BackupProgressEvent?.Invoke(args);
        }

        public abstract bool StartConvert(string taskId);
        protected void SemaphoreWaitOne()
        {
            _semaphore.WaitOne();
        }

        protected void StopWaitTaskFinished()
        {
            _autoResetEvent.Set();
        }
        protected void WaitTaskFinished()
        {
            _autoResetEvent.WaitOne();
        }

        protected void OnCompleted(string taskId, bool result)
        {

            _semaphore.Release();
            Interlocked.Increment(ref downloadedCount);
            // When the last download completes, this wakes the thread waiting in WaitTaskFinished.
            if (downloadedCount == totalDownloadCount)
                StopWaitTaskFinished();

        }

        public void SaveBak(SELLEVEXDevice selleVexDevice, PhoneTrans.Enums.DeviceData.MenuItemCategory dataTypeEnum)
        {
            // A record with no fields set serializes to zero bytes and writes no file.
            if (selleVexDevice.ToByteArray().Length == 0) return;
            string filename = "";
            switch (dataTypeEnum)
            {
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.App:
                    filename = "App.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Audio:
                    filename = "Audio.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Calendar:
                    filename = "CalendarAccount.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.CallHistory:
                    filename = "CallContact.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Contact:
                    filename = "Contact.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Document:
                    filename = "Document.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Apk:
                    filename = "Apk.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Zip:
                    filename = "Zip.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Book:
                    filename = "Book.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Photo:
                    filename = "Album.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Ringtone:
                    filename = "Ringtone.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Sms:
                    filename = "SMSChat.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.Video:
                    filename = "Video.list";
                    break;
                case PhoneTrans.Enums.DeviceData.MenuItemCategory.device:
                    filename = "Info.list";
                    break;
                default:
                    break;
            }
            if (!Directory.Exists(_backupPath)) Directory.CreateDirectory(_backupPath);
            // FileMode.Create replaces any existing list file of the same name.
            using (var fileStream = new FileStream(Path.Combine(_backupPath, filename), FileMode.Create))
            {
                fileStream.Write(selleVexDevice.ToByteArray(), 0, selleVexDevice.ToByteArray().Length);
            }
        }

    }
}
