using System;
using System.Diagnostics;
using System.IO;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// Short forms of HttpReqNetClient for the phone app's local server: JSON text in, text or
    /// bytes out, or a file saved to disk. An empty method means GET.
    /// </summary>
    public class HttpReqNetClientExtend
    {
        private const int DefaultTimeOut = 30000;

        /// <summary>
        /// The reply's body, also for an error status; "" when no reply came.
        /// </summary>
        public string RequestHttpData(string url, int timeOut = DefaultTimeOut, string requestMethod = "", string requestData = "")
        {
            try
            {
                HttpResponse response = CreateClient(url, timeOut, requestMethod).GetHttpResponse(requestData);
                return response.ResponseBody ?? "";
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("request <" + url + "> failed: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// The reply's bytes when the status is a success, else null.
        /// </summary>
        public byte[] RequestHttpByteData(string url, int timeOut = DefaultTimeOut, string requestMethod = "", string requestData = "")
        {
            try
            {
                HttpResponse response = CreateClient(url, timeOut, requestMethod).GetDownloadResponse(requestData);
                if (response.ResponseStream == null)
                {
                    return null;
                }
                using (Stream stream = response.ResponseStream)
                using (MemoryStream ms = new MemoryStream())
                {
                    if (!IsSuccess(response))
                    {
                        return null;
                    }
                    stream.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("request <" + url + "> failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Saves the reply's body to savePath when the status is a success; false otherwise, and
        /// no file is left from a failed download.
        /// </summary>
        public bool DownLoadData(string url, string savePath, int timeOut, string requestMethod, string requestData)
        {
            try
            {
                HttpResponse response = CreateClient(url, timeOut, requestMethod).GetDownloadResponse(requestData);
                if (response.ResponseStream == null)
                {
                    return false;
                }
                using (Stream stream = response.ResponseStream)
                {
                    if (!IsSuccess(response))
                    {
                        return false;
                    }
                    using (FileStream file = File.Create(savePath))
                    {
                        stream.CopyTo(file);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("download <" + url + "> failed: " + ex.Message);
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }
                return false;
            }
        }

        private static HttpReqNetClient CreateClient(string url, int timeOut, string requestMethod)
        {
            HttpReqNetClient client = new HttpReqNetClient(url, requestMethod);
            client.TimeOutSet(timeOut);
            client.ContentType("application/json; charset=utf-8");
            return client;
        }

        private static bool IsSuccess(HttpResponse response)
        {
            return response.ResponseCode == "OK" || response.ResponseCode == "PartialContent";
        }
    }
}
