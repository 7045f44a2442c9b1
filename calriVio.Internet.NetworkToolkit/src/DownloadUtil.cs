using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// Fetches a list of files from the phone one after another, honouring the TaskModel: while
    /// IsSuspend is set it waits between blocks, and once cts is cancelled it stops and reports
    /// the files not fetched as failed.
    /// </summary>
    public class DownloadUtil
    {
        private const int BlockSize = 64 * 1024;

        /// <summary>
        /// The local path of each file, raised before it is written.
        /// </summary>
        public event Action<string> CurrentFileSavePathEvent;

        /// <summary>
        /// Reports each file's name before it starts, (saved, 1, 1) or (false, 0, 1) after it, and
        /// the overall percent (by bytes when the sizes are known, else by files). isKeepCreateDate
        /// is accepted for the callers' form; the entries carry no date to keep. Returns "" when
        /// every file was saved, else "Failed".
        /// </summary>
        public Task<string> DownLoadAllList(List<ExportRequestEntity> exports, string targetPath, Action<bool, int, int> onSingleSuccess,
            Action<double> onProgress, Action<string> onItem, TaskModel task, bool isKeepCreateDate)
        {
            return Task.Run(() =>
            {
                long totalSize = exports.Sum(e => Math.Max(0, e.fileSize));
                long doneSize = 0;
                bool allSaved = true;
                for (int i = 0; i < exports.Count; i++)
                {
                    ExportRequestEntity export = exports[i];
                    bool saved = false;
                    if (!IsCancelled(task))
                    {
                        onItem?.Invoke(export.fileName);
                        string folder = string.IsNullOrEmpty(export.exportUrl) ? targetPath : export.exportUrl;
                        string savePath = Path.Combine(folder, export.fileName);
                        CurrentFileSavePathEvent?.Invoke(savePath);
                        int fileIndex = i;
                        saved = Download(export.requestUrl, savePath, task, received =>
                        {
                            doneSize += received;
                            onProgress?.Invoke(totalSize > 0 ? Math.Min(100, doneSize * 100.0 / totalSize) : fileIndex * 100.0 / exports.Count);
                        });
                    }
                    allSaved &= saved;
                    onSingleSuccess?.Invoke(saved, saved ? 1 : 0, 1);
                    if (totalSize <= 0)
                    {
                        onProgress?.Invoke((i + 1) * 100.0 / exports.Count);
                    }
                }
                return allSaved ? "" : "Failed";
            });
        }

        private static bool IsCancelled(TaskModel task)
        {
            return task != null && task.cts != null && task.cts.IsCancellationRequested;
        }

        private static void WaitWhileSuspended(TaskModel task)
        {
            while (task != null && task.IsSuspend && !IsCancelled(task))
            {
                if (task.AutoReset != null)
                {
                    task.AutoReset.WaitOne(200);
                }
                else
                {
                    System.Threading.Thread.Sleep(200);
                }
            }
        }

        private static bool Download(string url, string savePath, TaskModel task, Action<long> onReceived)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(savePath));
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (FileStream file = File.Create(savePath))
                {
                    byte[] buffer = new byte[BlockSize];
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        WaitWhileSuspended(task);
                        if (IsCancelled(task))
                        {
                            break;
                        }
                        file.Write(buffer, 0, read);
                        onReceived(read);
                    }
                }
                if (!IsCancelled(task))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("download <" + url + "> failed: " + ex.Message);
            }
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            return false;
        }
    }
}
