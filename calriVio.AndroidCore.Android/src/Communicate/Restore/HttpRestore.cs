/*
 * Uploads backup content to the phone helper over HTTP, using one new ImportAndroidUtils per call.
 * Each public method first normalizes the relative path and fills in a task ID when none is given.
 * It then builds the endpoint URL from the request address and registers the uploader in the
 * shared task table. The upload blocks until done, and the uploader is removed afterwards. Record
 * uploads (calendar, messages, contacts, call logs) forward progress events, while plain file
 * uploads forward size events and scale their timeout by file length. Pause and skip requests from
 * the thread control go to every uploader registered at that moment.
 */
using calriVio.AndroidCore.Android.Utility;
using calriVio.Internet.NetworkToolkit;
using calriVio.Utilities.Extensions;
using PhoneTrans.Enums.DeviceData;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Web;

namespace calriVio.AndroidCore.Android.Communicate.Restore
{
    public class HttpRestore : Utilities.ThreadOperation.ThreadControl
    {
        /// <summary>
        /// Maps each task ID to the uploader running for it. The field is static, so every instance
        /// shares one table, which the first constructor creates and later ones keep.
        /// </summary>
        static ConcurrentDictionary<string, ImportAndroidUtils> _uploadTask;

        string _requestIP;
        /// <summary>
        /// Passed unchanged to every upload as its merge flag.
        /// </summary>
        bool _merge;

        public event Action<string, double> UploadSizeEvent;
        public event Action<string,double> UploadProgressEvent;

        public HttpRestore(string requestIP, bool merge)
        {
            this._requestIP = requestIP;
            this._merge = merge;
            System.Threading.Interlocked.CompareExchange(ref _uploadTask, new ConcurrentDictionary<string, ImportAndroidUtils>(), null);
        }

        /// <summary>
        /// Restores one record file found at localBackupPath combined with relativePpath. It
        /// returns false without contacting the phone if that file is missing; otherwise it returns
        /// the uploader's result.
        /// </summary>
        public bool UploadInfo(string taskID, MenuItemCategory dataTypeEnum, string localBackupPath, string relativePpath)
        {
            // A leading backslash would make Path.Combine treat the relative path as rooted and
            // drop localBackupPath, so it is removed first.
            if (relativePpath.StartsWith("\\"))
            {
                relativePpath = relativePpath.Substring(1);
            }
            if (taskID.IsNullOrEmpty())
            {
                // An empty ID becomes a 32-digit hex GUID without dashes, so the upload can still
                // be keyed in the task table.
                taskID = Guid.NewGuid().ToString("N");
            }
            string filePath = System.IO.Path.Combine(localBackupPath, relativePpath);
            if (!File.Exists(filePath))
            {
                return false;
            }

            string url = "";
            // Only these four categories have an endpoint; any other category leaves url empty.
            switch (dataTypeEnum)
            {
                case MenuItemCategory.Calendar:
                    url = AdHttpRequestURLManager.getInstance().requestRestoreCalendarURL;
                    break;
                case MenuItemCategory.SMS:
                    url = AdHttpRequestURLManager.getInstance().requestRestoreMessageURL;
                    break;
                case MenuItemCategory.Contact:
                    url = AdHttpRequestURLManager.getInstance().requestRestoreContactURL;
                    break;
                case MenuItemCategory.CallLog:
                    url = AdHttpRequestURLManager.getInstance().requestRestoreCallLogURL;
                    break;
                default:
                    break;
            }
            ImportAndroidUtils importAndroidUtils = new ImportAndroidUtils();
            // Registering before the upload lets OnThreadPaused and OnCurretnThreadSkiped reach
            // this uploader while UploadFile blocks. TryAdd leaves an existing entry in place if
            // the ID is already in use.
            _uploadTask.TryAdd(taskID, importAndroidUtils);

            string uploadURL = url.Format(_requestIP);
            // This adds the handlers UploadProgressEvent holds at this moment. Handlers subscribed
            // later are not forwarded during this upload, and a null event adds nothing.
            importAndroidUtils.UploadProgressEvent += UploadProgressEvent;
            // The remote name is the relative path without a leading "Card" folder, then
            // URL-encoded.
            // The timeout is 3600000 ms, which is one hour.
            var ok=importAndroidUtils.UploadFile(uploadURL, System.IO.File.OpenRead(filePath), System.Web.HttpUtility.UrlEncode(System.Text.RegularExpressions.Regex.Replace(relativePpath, @"^([\\/]?)Card(?=[\\/])", "$1")), this._merge, taskID, 3600000);
            importAndroidUtils.UploadProgressEvent -= UploadProgressEvent;
            _uploadTask.TryRemove(taskID,out importAndroidUtils);
            return ok;
        }

        /// <summary>
        /// Works like the path overload but uploads a caller-supplied stream, so no existence check
        /// is made. timeOut defaults to 20000 ms.
        /// </summary>
        public bool UploadInfo(string taskID, MenuItemCategory dataTypeEnum, Stream fileStream, string relativePpath,int timeOut=20000)
        {
            if (relativePpath.StartsWith("\\"))
            {
                relativePpath = relativePpath.Substring(1);
            }
            if (taskID.IsNullOrEmpty())
            {
                taskID = Guid.NewGuid().ToString("N");
            }

            string url = "";
            switch (dataTypeEnum)
            {
                case MenuItemCategory.Calendar:
                    url = AdHttpRequestURLManager.getInstance().requestRestoreCalendarURL;
                    break;
                case MenuItemCategory.SMS:
                    url = AdHttpRequestURLManager.getInstance().requestRestoreMessageURL;
                    break;
                case MenuItemCategory.Contact:
                    url = AdHttpRequestURLManager.getInstance().requestRestoreContactURL;
                    break;
                case MenuItemCategory.CallLog:
                    url = AdHttpRequestURLManager.getInstance().requestRestoreCallLogURL;
                    break;
                default:
                    break;
            }
            ImportAndroidUtils importAndroidUtils = new ImportAndroidUtils();
            _uploadTask.TryAdd(taskID, importAndroidUtils);

            string uploadURL = url.Format(_requestIP);
            importAndroidUtils.UploadProgressEvent += UploadProgressEvent;
            var ok = importAndroidUtils.UploadFile(uploadURL, fileStream, System.Web.HttpUtility.UrlEncode(System.Text.RegularExpressions.Regex.Replace(relativePpath, @"^([\\/]?)Card(?=[\\/])", "$1")), this._merge, taskID, timeOut);
            importAndroidUtils.UploadProgressEvent -= UploadProgressEvent;
            _uploadTask.TryRemove(taskID, out importAndroidUtils);
            return ok;
        }

        /// <summary>
        /// Restores an ordinary backup file through the file endpoint, forwarding UploadSizeEvent
        /// rather than progress.
        /// </summary>
        public bool UploadFile(string taskID,string localBackupPath, string relativePpath)
        {
            if (relativePpath.StartsWith("\\"))
            {
                relativePpath = relativePpath.Substring(1);
            }

            if (taskID.IsNullOrEmpty())
            {
                taskID = Guid.NewGuid().ToString("N");
            }
            string filePath = System.IO.Path.Combine(localBackupPath, relativePpath);
            if (!File.Exists(filePath))
            {
                return false;
            }

            var fs = System.IO.File.OpenRead(filePath);
            // The timeout allows one second per 20 KB. For example, a 10485760-byte file gives
            // 10485760/1024/20 = 512, so 512000 ms. With integer division, any file under 20480
            // bytes gives 0.
            var timeOut = (int)Math.Min(int.MaxValue, fs.Length / 1024 / 20) * 1000;
            ImportAndroidUtils importAndroidUtils = new ImportAndroidUtils();
            _uploadTask.TryAdd(taskID, importAndroidUtils);
            string uploadURL = AdHttpRequestURLManager.getInstance().requestRestoreFileURL.Format(_requestIP);
            importAndroidUtils.UploadSizeEvent += UploadSizeEvent;
            var ok = importAndroidUtils.UploadFile(uploadURL, fs, System.Web.HttpUtility.UrlEncode(System.Text.RegularExpressions.Regex.Replace(relativePpath, @"^([\\/]?)Card(?=[\\/])", "$1")), this._merge, taskID, timeOut);
            importAndroidUtils.UploadSizeEvent -= UploadSizeEvent;
            _uploadTask.TryRemove(taskID, out importAndroidUtils);
            return ok;
        }


        /// <summary>
        /// Stream variant of UploadFile. It also strips a leading forward slash, and unlike the
        /// other methods it keeps a leading "Card" folder in the remote name.
        /// </summary>
        public bool UploadFile(string taskID, Stream fileStream, string relativePpath)
        {
            if (relativePpath.StartsWith("\\")|| relativePpath.StartsWith("/"))
            {
                relativePpath = relativePpath.Substring(1);
            }

            if (taskID.IsNullOrEmpty())
            {
                taskID = Guid.NewGuid().ToString("N");
            }
            // Reads fileStream.Length, so the stream must support Length. The same
            // one-second-per-20-KB timeout applies.
            var timeOut = (int)Math.Min(int.MaxValue, fileStream.Length / 1024 / 20) * 1000;
            ImportAndroidUtils importAndroidUtils = new ImportAndroidUtils();
            _uploadTask.TryAdd(taskID, importAndroidUtils);
            string uploadURL = AdHttpRequestURLManager.getInstance().requestRestoreFileURL.Format(_requestIP);
            importAndroidUtils.UploadSizeEvent += UploadSizeEvent;
            var ok = importAndroidUtils.UploadFile(uploadURL, fileStream, System.Web.HttpUtility.UrlEncode(relativePpath), this._merge, taskID, timeOut);
            importAndroidUtils.UploadSizeEvent -= UploadSizeEvent;
            _uploadTask.TryRemove(taskID, out importAndroidUtils);
            return ok;
        }

        /// <summary>
        /// Works on a list copy of the registered uploaders, so uploads starting or finishing
        /// meanwhile do not disturb the loop.
        /// </summary>
        public override void OnThreadPaused()
        {
            _uploadTask.Values.ToList().ForEach(I => I.PauseThread());
        }

        /// <summary>
        /// Passes the skip handle to every uploader registered at this moment.
        /// </summary>
        public override void OnCurretnThreadSkiped(Utilities.ThreadOperation.ThreadHandle handle)
        {
            _uploadTask.Values.ToList().ForEach(I => I.SkipThread(handle));
        }
    }

}
