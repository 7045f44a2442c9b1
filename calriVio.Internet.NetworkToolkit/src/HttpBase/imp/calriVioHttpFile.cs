/*
 * Downloads a URL to a file, can resume a partial file with a Range request, and reports progress
 * through a single ProgressData object. Download sends the caller's headers and reports waiting,
 * then awaits the response and reports running. It then checks the status and copies the body to
 * disk in DownloadChunkSize reads, reporting after each write. A last report from finally carries
 * succeed or failed. Failures are logged with Trace and swallowed, and the returned HttpRespData
 * carries only a status code.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Net.Http;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using System.IO;
using calriVio.Internet.NetworkToolkit.HttpBase.util;

namespace calriVio.Internet.NetworkToolkit.HttpBase.imp
{
    public class calriVioHttpFile : IHttpFile
    {
        #region 属性

        /// <summary>
        /// Sets both the buffer length and the most bytes asked for in each read; the default is 5
        /// × 1024 × 1024 = 5,242,880 bytes.
        /// </summary>
        private int downloadChunkSize = 1024 * 1024 * 5;
        public int DownloadChunkSize
        {
            get { return downloadChunkSize; }
            set { downloadChunkSize = value; }
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// Every callback receives the same ProgressData instance, which is changed afterwards. A
        /// callback that keeps the reference sees later values, so it must copy the fields to hold
        /// a snapshot.
        /// </summary>
        public async Task<HttpRespData> Download(DownloadReqData downloadReqData, HttpReqData httpReqData, Action<ProgressData> onProgress)
        {
            ProgressData progressData = new ProgressData();
            progressData.TaskId = downloadReqData.TaskId;

            // These checks throw before any callback, so invalid arguments produce no progress
            // report, only a faulted Task.
            if (httpReqData == null)
            {
                throw new ArgumentException("httpReqData is null");
            }

            if (string.IsNullOrEmpty(downloadReqData.SavePath))
            {
                throw new ArgumentException("savePath is null");
            }

            HttpClient httpClient = new HttpClient();
            HttpRespData httpRespData = new HttpRespData();

            try
            {
                if (httpReqData.Headers != null)
                {
                    foreach (string key in httpReqData.Headers.Keys)
                    {
                        httpClient.DefaultRequestHeaders.Add(key, httpReqData.Headers[key]);
                    }
                }

                // 断点续传逻辑
                long existingLength = 0;
                if (downloadReqData.ContinueLoad)
                {
                    // Resuming needs an existing non-empty file. Otherwise existingLength stays 0,
                    // and the whole file is requested and later overwritten.
                    if (File.Exists(downloadReqData.SavePath))
                    {
                        FileInfo fi = new FileInfo(downloadReqData.SavePath);
                        if (fi.Length > 0)
                        {
                            // 断点续传从已经下载的字节开始
                            existingLength = fi.Length;
                            // For a 1,000-byte partial file and a FileSize of 5,000, the header
                            // reads "bytes=1000-5000". The status the server returns decides
                            // append mode below.
                            httpClient.DefaultRequestHeaders.Add("RANGE", "bytes=" + fi.Length + "-" + downloadReqData.FileSize);
                        }
                    }
                }

                #region 下载逻辑

                // Reported before the request is sent, while TotalSize and Received are still 0.
                progressData.State = TaskState.waiting;
                if (onProgress != null)
                {
                    onProgress(progressData);
                }

                // With the default completion option, GetAsync returns only after the whole body
                // has been read into memory. The chunk reports below therefore follow the transfer
                // rather than pace it.
                using (HttpResponseMessage response = await httpClient.GetAsync(httpReqData.Url))
                {
                    // 用于标识当前下载已经真正开始了
                    progressData.State = TaskState.running;
                    if (onProgress != null)
                    {
                        onProgress(progressData);
                    }

                    // Stored before the status check, so an error status survives in the result
                    // even though EnsureSuccessStatusCode then throws.
                    httpRespData.HttpStatusCode = response.StatusCode;

                    // Throws HttpRequestException for any non-2xx status, including 416 for a
                    // range the server cannot serve. The catch then marks the task failed, and no
                    // file is opened.
                    response.EnsureSuccessStatusCode();

                    // Only a 206 answer appends. A 200 answer to a range request carries the whole
                    // file, so the file is recreated: with 1,000 bytes on disk and a 200 reply,
                    // writing and Received both restart from 0.
                    bool append = existingLength > 0 && response.StatusCode == System.Net.HttpStatusCode.PartialContent;

                    using (Stream stream = await response.Content.ReadAsStreamAsync())
                    using (FileStream fs = new FileStream(downloadReqData.SavePath, append ? FileMode.Append : FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[downloadChunkSize];
                        int readLen;

                        // TotalSize comes from the caller's FileSize, not from the response
                        // length. With a FileSize of 0, callbacks see Received grow while
                        // TotalSize stays 0.
                        progressData.TotalSize = downloadReqData.FileSize;
                        progressData.Received = append ? existingLength : 0;

                        // Each read returns at most downloadChunkSize bytes and may return fewer;
                        // a result of 0 marks the end of the body.
                        while ((readLen = await stream.ReadAsync(buffer, 0, downloadChunkSize)) > 0)
                        {
                            await fs.WriteAsync(buffer, 0, readLen);

                            // Example: resuming at 1,000 with reads of 2,500 and 1,500 bytes
                            // reports 3,500 and then 5,000.
                            progressData.Received += readLen;

                            if (onProgress != null)
                            {
                                onProgress(progressData);
                            }
                        }

                        // Set only after the stream ends normally; an error in the middle leaves
                        // the partial file, state failed and no success status (see below).
                        progressData.State = TaskState.succeed;
                    }
                }
                #endregion
            }
            catch (System.Net.WebException e)
            {
                // A WebException is handled like any other exception, and the message goes to
                // Trace as information rather than as an error.
                progressData.State = TaskState.failed;

                Trace.TraceInformation("download <" + httpReqData.Url + "> failed: " + e.Message);
            }
            catch (Exception e)
            {
                progressData.State = TaskState.failed;

                Trace.TraceInformation("download <" + httpReqData.Url + "> failed: " + e.Message);
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }

                // Runs after either outcome of the try, so the last callback carries succeed or
                // failed. A callback that throws inside the loop turns the task to failed, but one
                // that throws here reaches the caller.
                if (onProgress != null)
                {
                    onProgress(progressData);
                }
            }

            // A failure after a success answer, such as a save file that cannot be opened or
            // written, leaves the status at its default, as a failure before any answer does;
            // an error status is kept.
            if (progressData.State != TaskState.succeed && (int)httpRespData.HttpStatusCode / 100 == 2)
            {
                httpRespData.HttpStatusCode = default;
            }

            return httpRespData;
        }


        /// <summary>
        /// Not async, so both exceptions reach the caller at the call, and onProgress is never
        /// invoked.
        /// </summary>
        public Task<HttpRespData> UploadFile(HttpReqData httpReqData, Action<ProgressData> onProgress)
        {
            if (httpReqData == null)
            {
                throw new ArgumentException("httpReqData is null");
            }

            throw new NotSupportedException("upload is not supported");
        }

        #endregion
    }
}
