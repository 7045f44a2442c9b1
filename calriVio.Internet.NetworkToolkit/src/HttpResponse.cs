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
            _response = response;
            ResponseCode = responseCode;
            ResponseBody = responseBody;
            ResponseStream = responseStream;
        }

        public string ResponseCode { get; }

        /// <summary>
        /// Null when no reply arrived.
        /// </summary>
        public string ResponseBody { get; }

        /// <summary>
        /// The open body of a download reply (GetDownloadResponse); the reader closes it.
        /// </summary>
        public Stream ResponseStream { get; }

        private readonly HttpWebResponse _response;

        /// <summary>
        /// Releases the reply and its open body, if any.
        /// </summary>
        public void Close()
        {
            ResponseStream?.Close();
            _response?.Close();
        }
    }
}
