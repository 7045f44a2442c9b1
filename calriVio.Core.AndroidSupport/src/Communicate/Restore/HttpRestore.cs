/*
 * Uploads backup files to a device over HTTP for restore, with one ImportAndroidUtils per upload.
 * Each UploadFile call registers its uploader under a task id in a static map, forwards
 * UploadSizeEvent handlers to it, and waits for its bool result. It then detaches the handlers and
 * removes the entry. Pause and skip signals go to every uploader in the map, so they reach uploads
 * started by any instance.
 */
namespace calriVio.Core.AndroidSupport.Communicate.Restore
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Web;
    using calriVio.Core;
    using calriVio.Internet.NetworkToolkit;
    using calriVio.Utilities.Extensions;
    using calriVio.Utilities.ThreadOperation;
    using calriVio.Core.AndroidSupport.Communicate;
    using calriVio.Core.AndroidSupport.Utility;
    using System.Collections.Concurrent;

    public class HttpRestore : ThreadControl
    {
        /// <summary>
        /// The map is static; the first constructor creates it and later ones keep it.
        /// </summary>
        private static ConcurrentDictionary<string, ImportAndroidUtils> _uploadTask;
        private string _requestIP;
        private bool _merge;

        public event Action<string, double> UploadSizeEvent;

        public event Action<string, double> UploadProgressEvent;

        public HttpRestore(string requestIP, bool merge)
        {
            _requestIP = requestIP;
            _merge = merge;
            // CompareExchange installs a new map only while the field is still null, so a later or
            // concurrent constructor never replaces a map holding running uploads.
            System.Threading.Interlocked.CompareExchange(ref _uploadTask, new ConcurrentDictionary<string, ImportAndroidUtils>(), null);
        }
        /// <summary>
        /// Only a leading backslash is stripped here. A missing task id gets a fresh GUID in "N"
        /// format, and a file that does not exist returns false before anything is registered.
        /// </summary>
        public bool UploadFile(string taskID, string localBackupPath, string relativePpath)
        {
            if (relativePpath.StartsWith("\\"))
            {
                relativePpath = relativePpath.Substring(1);
            }
            if (taskID.IsNullOrEmpty())
            {
                taskID = System.Guid.NewGuid().ToString("N");
            }
            string path = System.IO.Path.Combine(localBackupPath, relativePpath);
            if (!File.Exists(path))
            {
                return false;
            }
            Stream fileStream = File.OpenRead(path);

            // Chunk size is bytes / 1024 / 20 with integer division, then times 1000. A
            // 2,048,000-byte file gives 2000 / 20 = 100, so 100,000; any file under 20,480 bytes
            // gives 0.
            int writeSize = (int)Math.Min(2147483647, fileStream.Length / 1024 / 20) * 1000;
            ImportAndroidUtils import = new ImportAndroidUtils();
            // If the id is already in the map, TryAdd keeps the earlier entry, and the TryRemove
            // below then removes that entry.
            _uploadTask.TryAdd(taskID,import);
            String URL = AdHttpRequestURLManager.getInstance().requestRestoreFileURL.Format(new object[] { this._requestIP });

            import.UploadSizeEvent += UploadSizeEvent;

            // A leading "Card" folder is stripped from the relative path before it is URL-encoded
            // as the remote name.
            bool result = import.UploadFile(URL, fileStream, HttpUtility.UrlEncode(System.Text.RegularExpressions.Regex.Replace(relativePpath, @"^([\\/]?)Card(?=[\\/])", "$1")), _merge, taskID, writeSize);
            import.UploadSizeEvent -= UploadSizeEvent;
            _uploadTask.TryRemove(taskID, out import);
            return result;
        }

        /// <summary>
        /// Unlike the path overload, this one strips a leading slash of either kind, does no
        /// existence check, and keeps a leading Card folder in the remote name.
        /// </summary>
        public bool UploadFile(string taskID,Stream fileStream,string relativePpath)
        {
            if (relativePpath.StartsWith("\\")||relativePpath.StartsWith("/"))
            {
                relativePpath = relativePpath.Substring(1);
            }
            if (taskID.IsNullOrEmpty())
            {
                taskID = System.Guid.NewGuid().ToString("N");
            }

            int writeSize = (int)Math.Min(2147483647, fileStream.Length / 1024 / 20) * 1000;
            ImportAndroidUtils import = new ImportAndroidUtils();
            _uploadTask.TryAdd(taskID,import);
            String URL = AdHttpRequestURLManager.getInstance().requestRestoreFileURL.Format(new object[] { this._requestIP });
            
            import.UploadSizeEvent += UploadSizeEvent;

            bool result = import.UploadFile(URL, fileStream, HttpUtility.UrlEncode(relativePpath), _merge, taskID, writeSize);
            import.UploadSizeEvent -= UploadSizeEvent;
            _uploadTask.TryRemove(taskID, out import);
            return result;
        }

        public override void OnThreadPaused()
        {
            // Signals every registered uploader, whichever instance started it, working from a
            // list copy of the map's values.
            _uploadTask.Values.ToList().ForEach(I => { I.PauseThread(); });
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            _uploadTask.Values.ToList().ForEach(I => { I.SkipThread(handle); });
        }
    }
}
