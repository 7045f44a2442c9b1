using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// One HTTP request, set up call by call (headers, timeout, user agent, accept, content type)
    /// and sent by GetHttpResponse or GetDownloadResponse. The reply's status is kept as its
    /// HttpStatusCode name ("OK", "NotFound", or "422" for a status with no name); a request
    /// that gets no reply gives the WebExceptionStatus name and no body.
    /// </summary>
    public class HttpReqNetClient
    {
        private readonly string _url;
        private readonly string _method;
        private readonly string _host;
        private readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();
        private string _accept;
        private string _contentType;
        private string _userAgent;
        private int _timeOut = 100000;

        public HttpReqNetClient(string url, string method, string host = null, string accept = null, string contentType = null)
        {
            _url = url;
            _method = string.IsNullOrEmpty(method) ? "GET" : method.ToUpperInvariant();
            _host = host;
            _accept = accept;
            _contentType = contentType;
        }

        public void AddHead(string name, string value)
        {
            _headers.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>
        /// Milliseconds; zero or less leaves the request without a time limit.
        /// </summary>
        public void TimeOutSet(int timeOut)
        {
            _timeOut = timeOut > 0 ? timeOut : System.Threading.Timeout.Infinite;
        }

        public void UserAgentSet(string userAgent)
        {
            _userAgent = userAgent;
        }

        public void AcceptSet(string accept)
        {
            _accept = accept;
        }

        public void ContentType(string contentType)
        {
            _contentType = contentType;
        }

        public HttpResponse GetHttpResponse()
        {
            return GetHttpResponse(null);
        }

        /// <summary>
        /// Sends body as UTF-8 (a GET sends none) and reads the whole reply as text.
        /// </summary>
        public HttpResponse GetHttpResponse(string body)
        {
            return Send(body, false);
        }

        /// <summary>
        /// Like GetHttpResponse, but the reply's body is left open in ResponseStream.
        /// </summary>
        public HttpResponse GetDownloadResponse(string body)
        {
            return Send(body, true);
        }

        private HttpResponse Send(string body, bool keepStream)
        {
            HttpWebResponse response;
            try
            {
                HttpWebRequest request = CreateRequest();
                if (!string.IsNullOrEmpty(body) && _method != "GET" && _method != "HEAD")
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    request.ContentLength = bytes.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                response = ex.Response as HttpWebResponse;
                if (response == null)
                {
                    return new HttpResponse(null, ex.Status.ToString(), null, null, null);
                }
            }
            string code = response.StatusCode.ToString();
            if (keepStream)
            {
                return new HttpResponse(response, code, null, null, response.GetResponseStream());
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return new HttpResponse(response, code, reader.ReadToEnd(), null, null);
            }
        }

        private HttpWebRequest CreateRequest()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
            request.Method = _method;
            request.Timeout = _timeOut;
            request.ReadWriteTimeout = _timeOut;
            if (!string.IsNullOrEmpty(_host) && Uri.CheckHostName(_host.Split(':')[0]) != UriHostNameType.Unknown)
            {
                request.Host = _host;
            }
            if (_accept != null) request.Accept = _accept;
            if (_contentType != null) request.ContentType = _contentType;
            if (_userAgent != null) request.UserAgent = _userAgent;
            foreach (KeyValuePair<string, string> header in _headers)
            {
                // Headers that HttpWebRequest keeps as properties cannot go through Headers.
                switch (header.Key.ToLowerInvariant())
                {
                    case "accept": request.Accept = header.Value; break;
                    case "content-type": request.ContentType = header.Value; break;
                    case "user-agent": request.UserAgent = header.Value; break;
                    case "referer": request.Referer = header.Value; break;
                    default: request.Headers[header.Key] = header.Value; break;
                }
            }
            return request;
        }
    }
}
