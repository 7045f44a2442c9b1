/*
 * Finds a file's size without downloading it, by sending a HEAD request and reading the reply's
 * content length. The call blocks, and an error status surfaces as a WebException from
 * GetResponse.
 */
using System.Net;

namespace calriVio.Core.GoogleManage.Model.photo
{
    public class UrlFileSize
    {
        public static long GetSizeByHttpHeadRequest(string url)
        {
            WebRequest req = WebRequest.Create(url);
            req.Method = "HEAD";
            long size = 0;
            using (WebResponse resp = req.GetResponse())
            {
                size = resp.ContentLength;
            }
            return size;
        }
    }
}
