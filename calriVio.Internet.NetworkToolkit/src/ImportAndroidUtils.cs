using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using calriVio.Utilities.ThreadOperation;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// Uploads one stream to the phone app's server as the body of a POST, in blocks, so that a
    /// pause holds it between blocks and a skip ends it. The remote path, the merge flag and the
    /// task id go as headers, with any extra HeaderEntity. The stream is closed afterwards.
    /// </summary>
    public class ImportAndroidUtils : ThreadControl
    {
        private const int BlockSize = 64 * 1024;

        /// <summary>
        /// Task id and the bytes of the block just sent.
        /// </summary>
        public event Action<string, double> UploadSizeEvent;

        /// <summary>
        /// Task id and the percent of the stream sent so far.
        /// </summary>
        public event Action<string, double> UploadProgressEvent;

        /// <summary>
        /// True when the server answers OK. timeOut is in milliseconds; zero or less means no
        /// limit.
        /// </summary>
        public bool UploadFile(string url, Stream stream, string relativePath, bool merge, string taskId, int timeOut, params HeaderEntity[] headers)
        {
            List<HeaderEntity> all = new List<HeaderEntity>(headers ?? new HeaderEntity[0]);
            all.Add(new HeaderEntity("merge", merge ? "true" : "false"));
            string body;
            return Upload(url, stream, relativePath, taskId, timeOut, all, out body) == HttpStatusCode.OK;
        }

        /// <summary>
        /// The server's reply text, "" when the upload did not get through.
        /// </summary>
        public string UploadFile(string url, Stream stream, string relativePath, int timeOut, HeaderEntity header)
        {
            string body;
            Upload(url, stream, relativePath, Guid.NewGuid().ToString("N"), timeOut, new List<HeaderEntity> { header }, out body);
            return body ?? "";
        }

        public void SkipThread(Func<bool> callBack)
        {
            SkipThread(null, callBack);
        }

        public override void OnThreadPaused()
        {
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        private HttpStatusCode? Upload(string url, Stream stream, string relativePath, string taskId, int timeOut, List<HeaderEntity> headers, out string body)
        {
            body = null;
            using (stream)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = "application/octet-stream";
                    request.Timeout = timeOut > 0 ? timeOut : System.Threading.Timeout.Infinite;
                    request.ReadWriteTimeout = request.Timeout;
                    request.AllowWriteStreamBuffering = false;
                    long length = stream.Length - stream.Position;
                    request.ContentLength = length;
                    if (!string.IsNullOrEmpty(relativePath))
                    {
                        request.Headers["path"] = relativePath;
                    }
                    request.Headers["taskId"] = taskId;
                    foreach (HeaderEntity header in headers)
                    {
                        if (header != null)
                        {
                            request.Headers[header.Key] = header.Value;
                        }
                    }

                    using (Stream requestStream = request.GetRequestStream())
                    {
                        byte[] buffer = new byte[BlockSize];
                        long sent = 0;
                        int read;
                        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            CheckThread();
                            if (IsSkip)
                            {
                                request.Abort();
                                return null;
                            }
                            requestStream.Write(buffer, 0, read);
                            sent += read;
                            UploadSizeEvent?.Invoke(taskId, read);
                            UploadProgressEvent?.Invoke(taskId, length == 0 ? 100 : sent * 100.0 / length);
                        }
                    }
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                        return response.StatusCode;
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("upload <" + url + "> failed: " + ex.Message);
                    return null;
                }
            }
        }
    }
}
