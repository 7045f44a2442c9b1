using System.Net;
using System.Text;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// A WebClient whose requests take the headers added one by one and an address made of a host
    /// and an API path. Text goes both ways as UTF-8. A failed request throws WebException; a reply
    /// with an error status carries that reply in the exception's Response.
    /// </summary>
    public class NetClient : WebClient
    {
        public NetClient()
        {
            Encoding = Encoding.UTF8;
        }

        public void AddHeader(string name, string value)
        {
            Headers[name] = value;
        }

        /// <summary>
        /// Posts body to host + api and returns the reply's body. isForm sends it as a URL-encoded
        /// form instead of with the Content-Type header already added.
        /// </summary>
        public string POST(string body, string host, string api, bool isForm, bool isHttps)
        {
            if (isForm)
            {
                Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            }
            return UploadString(GetUrl(host, api, isHttps), "POST", body ?? "");
        }

        public string GET(string host, string api, bool isHttps)
        {
            return DownloadString(GetUrl(host, api, isHttps));
        }

        /// <summary>
        /// A host given with its scheme ("http://127.0.0.1:8080") keeps it; a bare host gets https
        /// or http by isHttps.
        /// </summary>
        private static string GetUrl(string host, string api, bool isHttps)
        {
            if (!host.Contains("://"))
            {
                host = (isHttps ? "https://" : "http://") + host;
            }
            return host + api;
        }
    }
}
