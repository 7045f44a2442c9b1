using System.IO;
using System.Net;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// One reply of the server as a caller keeps it: the status in the form the caller gives it
    /// (for example "NotFound", or "422" for a status that has no name) and the body as text.
    /// </summary>
    public class HttpResponse
    {
        public HttpResponse(HttpWebResponse response, string responseCode, string responseBody, byte[] responseBytes, Stream responseStream)
        {
            ResponseCode = responseCode;
            ResponseBody = responseBody;
        }

        public string ResponseCode { get; }

        /// <summary>
        /// Null when no reply arrived.
        /// </summary>
        public string ResponseBody { get; }
    }
}
