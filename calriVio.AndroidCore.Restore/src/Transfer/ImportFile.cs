/*
 * Uploads ordinary files to the device with HttpRestore.UploadFile, each to its RelativePath. A
 * single file is sent on the calling thread. Two or more go through MutilUpload, which starts each
 * upload on a worker thread, lets at most two run at once, and blocks until every file is
 * finished, skipped or missing.
 */
using calriVio.AndroidCore.Android.Communicate.Restore;
using calriVio.AndroidCore.Restore.Interface;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace calriVio.AndroidCore.Restore.Transfer
{
    public class ImportFile : ImportBase
    { 
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }

        /// <summary>
        /// Accepts one UniversalFileBase or a list of them; other data, or an empty list, leaves
        /// fileList empty and the method returns.
        /// </summary>
        public override void StartImport(string deviceIp, bool merge, object data)
        {
            List<UniversalFileBase> fileList = new List<UniversalFileBase>();
            if (data is UniversalFileBase)
            {
                fileList.Add(data as UniversalFileBase);
            }
            else if (data is List<UniversalFileBase>)
            {
                fileList.AddRange(data as List<UniversalFileBase>);
            }

            if (fileList.Count == 0)
            {
                return;
            }
            if (fileList.Count == 1)
            {
                OneFileUpload(deviceIp, merge, fileList[0]);
            }
            else
            {
                MutilUpload(deviceIp, merge, fileList);
            }
        }

        /// <summary>
        /// The calling thread acts as dispatcher. It waits on the semaphore before starting each
        /// upload, and the completion callback releases it, so a third upload starts only after one
        /// of the first two ends.
        /// </summary>
        private void MutilUpload(string deviceIp, bool merge, List<UniversalFileBase> list)
        {
            Trace.TraceInformation(string.Format("import file to android count: {0}", list.Count));
            Semaphore semaphore = new Semaphore(2, 2);
            int currentCount = 0;
            int totalCount = list.Count;
            long totalSize = list.Sum(I => I.Size);
            long dSize = 0;
            // Signalled once currentCount reaches totalCount, or when a skip breaks the loop; the
            // WaitOne at the end blocks until then.
            var autoResetEvent = new AutoResetEvent(false);
            foreach (var f in list)
            {
                // CheckThread runs before each file. If IsSkip is then set, the current file is
                // recorded as among, the wait is released, and no further files start.
                CheckThread();
                if (IsSkip)
                {
                    ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.among, f);
                    autoResetEvent.Set();
                    break;
                }
                // A missing file counts toward currentCount without taking a semaphore slot, so if
                // it is the last one the wait must be released here.
                if (!File.Exists(f.Path))
                {
                    WriteWarning("file path <" + f.Path + "> is not exists");
                    Interlocked.Increment(ref currentCount);
                    ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.cancel, f);
                    if (currentCount == totalCount)
                    {
                        autoResetEvent.Set();
                    }
                    continue;
                }
                var item = f;
                semaphore.WaitOne();
                FunctionInvoke.InvokeByThread(() =>
                {
                    this.WriteDebugInfo("import <" + f.FileName + "> statrt");
                    this.OnTransferFileNameEvent(f.FileName);
                    HttpRestore s = new HttpRestore(deviceIp, merge);
                    s.UploadSizeEvent += (arg1, arg2) =>
                    {
                        // Both concurrent uploads add to dSize, which is summed against the total
                        // size of all files. With files of 300 and 700 bytes, 350 bytes sent
                        // reports 35 percent overall.
                        Interlocked.Add(ref dSize, (int)arg2);
                        this.WriteDebugInfo(string.Format("Uploaded size:{0}", dSize));
                        this.OnTransferProgressEvent(f.FileName, dSize * 100d / totalSize);
                    };
                    var res = s.UploadFile("", File.OpenRead(item.Path), item.RelativePath);
                    if (res)
                    {
                        // Interlocked because both worker threads may finish together.
                        Interlocked.Increment(ref _successCount);
                    }
                    else
                    {
                        ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.FAIL, item);
                    }
                },
                "Android_Upload_Files", true, error =>
                {
                    this.WriteDEBUGError("import <" + f.FileName + "> error <" + error + ">");
                    ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.ERROR, item, error);
                }, r =>
                {
                    this.WriteDebugInfo(string.Format("import <{0}> completed. T({1})-c({2})", f.FileName, totalCount, currentCount));
                    semaphore.Release();
                    Interlocked.Increment(ref currentCount);
                    // Only the callback that brings the count to totalCount signals the waiting
                    // dispatcher.
                    if (currentCount == totalCount)
                    {
                        autoResetEvent.Set();
                    }
                });
            }
            autoResetEvent.WaitOne();
        }

        /// <summary>
        /// Single-file path with no threads or semaphore. Progress is this file's bytes over its
        /// Size, so chunks of 250 on a 1000-byte file report 25, 50, 75 and 100.
        /// </summary>
        private void OneFileUpload(string _deviceIp, bool _merge, UniversalFileBase file)
        {
            HttpRestore s = new HttpRestore(_deviceIp, _merge);
            double currentSize = 0;
            string fileName = Path.GetFileName(file.Path);
            s.UploadSizeEvent += (arg1, arg2) =>
            {
                currentSize += arg2;
                OnTransferProgressEvent(fileName, currentSize / file.Size * 100);
            };
            if (s.UploadFile("", File.OpenRead(file.Path), file.RelativePath))
            {
                _successCount++;
            }
            else
            {
                // Here the failure is recorded by file name, whereas the multi-file path records
                // the file object.
                ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.FAIL, file.FileName);
            }
        }

    }
}
