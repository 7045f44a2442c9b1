/*
 * Copies the files behind the picked items from an Android phone to the save folder over HTTP.
 * Album photos, standalone files and message attachments are first gathered into one list. Each
 * file then goes to a worker thread, with a semaphore keeping two downloads in flight at once.
 * Every download adds its byte delta to a shared total that feeds the progress event. A shared
 * counter and an AutoResetEvent make Export block until every download has finished or a skip
 * stops the loop; only then is completion raised.
 */
namespace calriVio.MobileExport
{
    using calriVio.DeviceConnectionManage;
    using calriVio.Downloader.Business;
    using calriVio.Utilities.FileOperation;
    using calriVio.Utilities.ThreadInvoke;
    using PhoneTrans.Enums.DeviceData;
    using Shared.BasicData;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using calriVio.Utilities.PTApplication;

    public class AndroidExportService : AbstractExport
    {
        private const int ConcurrenNumber = 2;
        private string _requestIp;
        private string _saveDir;

        public override event EventHandler<DownloadCompletedEventArgs> DownloadCompletedEvent;

        public override event EventHandler<DownloadingInfoEventArgs> DownloadingPrgressEvent;

        public AndroidExportService(string serialNumber, string saveDir)
        {
            // The phone's address is looked up once here. Each item's DownloadURL is appended
            // directly after it, with nothing in between, to form the request URL.
            this._requestIp = DeviceManager.Instance.GetAndroidIpAdress(serialNumber);
            this._saveDir = saveDir;
            // Creating an existing directory does nothing, so a reused save folder is fine.
            Directory.CreateDirectory(this._saveDir);
        }

        public override void Export(Dictionary<MenuItemCategory, List<object>> datas)
        {
            var files = new List<UniversalFileBase>();
            foreach (var item in datas.Values)
            {
                if ((item != null) && (item.Count != 0))
                {
                    // Albums contribute their photos, and OfType drops any entry that is not a
                    // file. Plain file items are added as they are. Messages contribute the
                    // attachments of every chat, so an item that is both a file and a message adds
                    // itself and its attachments.
                    item.ForEach(delegate (object p) {
                        UniversalPhotoAlbum album = p as UniversalPhotoAlbum;
                        if (album != null)
                        {
                            if (album.Photos != null)
                            {
                                files.AddRange(album.Photos.OfType<UniversalFileBase>().ToList<UniversalFileBase>());
                            }
                        }
                        else
                        {
                            UniversalFileBase file = p as UniversalFileBase;
                            if (file != null)
                            {
                                files.Add(file);
                            }
                            if (p is UniversalMessage)
                            {
                                (p as UniversalMessage).Chat.ForEach(delegate (ChatModel chat) {
                                    chat.attachments.ForEach(delegate (Attachments attachment) {
                                        files.Add(attachment);
                                    });
                                });
                            }
                        }
                    });
                }
            }
            // With nothing to copy, completion is raised at once and no worker thread is started.
            if (!files.Any<UniversalFileBase>())
            {
                DownloadCompletedEvent?.Invoke(this, new DownloadCompletedEventArgs());
            }
            else
            {
                // Two slots, so the loop's WaitOne blocks whenever two downloads are already
                // running.
                Semaphore concurrencyLock = new Semaphore(ConcurrenNumber, ConcurrenNumber);
                int downloadCount = 0;
                int success = 0;
                int totalCount = files.Count;
                // Size is compared below against byte counts built from KiB × 1024, so it is
                // treated as bytes.
                long totalSize = files.Sum<UniversalFileBase>(I => I.Size);
                long dSize = 0L;
                // Set by the completion delegate of the last download, or by a skip, to release
                // the wait at the end of Export.
                AutoResetEvent autoEvent = new AutoResetEvent(false);
                using (List<UniversalFileBase>.Enumerator enumerator = files.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        UniversalFileBase file = enumerator.Current;
                        // CheckThread runs before each file, so a pause or skip takes effect only
                        // between starting downloads, never inside one.
                        base.CheckThread();
                        if (base.IsSkip)
                        {
                            // Setting the event here lets the final WaitOne return without waiting
                            // for the counter to reach the total.
                            autoEvent.Set();
                            break;
                        }
                        concurrencyLock.WaitOne();
                        UniversalFileBase item = file;
                        FunctionInvoke.InvokeByThread(delegate {
                            Downloader downloader = new Downloader();
                            // Per-download size already counted, so each callback adds only the
                            // new bytes to the shared total.
                            long lastCurrentSize = 0L;
                            DownloadingInfoEventArgs dInfoEventArgs = new DownloadingInfoEventArgs {
                                TotalCount = totalCount,
                                Name = item.FileName
                            };
                            downloader.DownloadingCallback += delegate (object sender, calriVio.Downloader.Business.DownloadingInfoEventArgs args) {
                                // The callback's size is treated as cumulative for this file. For
                                // example, with 512 KiB reported and 0 counted before, 524288
                                // bytes are added. A later report of 1024 KiB adds another 524288.
                                Interlocked.Add(ref dSize, (args.CurrentSizeInKiB * 0x400L) - lastCurrentSize);
                                lastCurrentSize = args.CurrentSizeInKiB * 0x400L;
                                // With totalSize 4194304 and dSize 524288, Progress is 12.5. A
                                // totalSize of 0 gives NaN or Infinity, which is reset to 0 below.
                                dInfoEventArgs.Progress = (((double) dSize) / totalSize) * 100.0;
                                dInfoEventArgs.CurrentCount = Volatile.Read(ref downloadCount);
                                if (double.IsNaN(dInfoEventArgs.Progress) || double.IsInfinity(dInfoEventArgs.Progress))
                                {
                                    dInfoEventArgs.Progress = 0.0;
                                }
                                DownloadingPrgressEvent?.Invoke(this, dInfoEventArgs);
                            };
                            string id = DateTime.Now.Ticks.ToString();
                            string url = string.Format("http://{0}{1}", this._requestIp, item.DownloadURL);
                            // Downloads first go to a random name in the save folder, so two
                            // concurrent files with the same name cannot write to one path.
                            string path = Path.Combine(this._saveDir, Guid.NewGuid().ToString("N") + item.Extension);
                            downloader.Download(id, url, path);
                            dInfoEventArgs.CurrentCount++;
                            // A missing file after Download means nothing arrived, and the item is
                            // recorded as damaged instead of being counted.
                            if (File.Exists(path))
                            {
                                if (!string.IsNullOrWhiteSpace(item.FileName))
                                {
                                    // The saved name is the item's name without its own extension,
                                    // plus item.Extension.
                                    string availableFilePath = Path.GetFileNameWithoutExtension(item.FileName) + item.Extension;
                                    string filePath = FileTool.GetAvailableFilePath(Path.Combine(this._saveDir, availableFilePath));
                                    if (File.Exists(filePath))
                                    {
                                        // File.Move throws when the target exists, so any file
                                        // already at the chosen path is removed first.
                                        FileTool.DeleteFile(filePath, null);
                                    }
                                    File.Move(path, filePath);
                                    item.Path = filePath;
                                }
                                else
                                {
                                    // Without a usable name, the file keeps its random name and
                                    // the item points there.
                                    item.Path = path;
                                }
                                Interlocked.Increment(ref success);
                            }
                            else
                            {
                                calriVio.Utilities.PTApplication.ResultDataManager.Instance.Record(calriVio.Utilities.PTApplication.TransmissionType.iPhone_ReadData_4_Export, calriVio.Utilities.PTApplication.EnumTransferResult.Export_2_PC_File_Is_Damaged, item);
                            }
                        }, "Android_Download_Files", true, delegate (string error) {
                            // The error delegate records the file as a failed export with the
                            // error text and traces its URL.
                            calriVio.Utilities.PTApplication.ResultDataManager.Instance.Record(calriVio.Utilities.PTApplication.TransmissionType.iPhone_ReadData_4_Export, calriVio.Utilities.PTApplication.EnumTransferResult.Export_2_PC_Fail, file, error);
                            Trace.TraceError("export <" + item.DownloadURL + "> from android error: " + error);
                        }, delegate (bool final) {
                            // Frees a slot for the loop and counts this file. When the count
                            // equals totalCount, the waiting Export call is released.
                            concurrencyLock.Release();
                            Interlocked.Increment(ref downloadCount);
                            if (downloadCount == totalCount)
                            {
                                autoEvent.Set();
                            }
                        });
                    }
                }
                autoEvent.WaitOne();
                // Logs totals as total, succeeded and failed, the last being total minus
                // succeeded.
                base.WriteInfo(string.Format("export from android, T({0})-S({1})-F({2})", totalCount, success, totalCount - success));
                DownloadCompletedEvent?.Invoke(this, new DownloadCompletedEventArgs());
            }
        }

        /// <summary>
        /// No cleanup is needed when the thread is skipped; the loop itself checks IsSkip.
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
