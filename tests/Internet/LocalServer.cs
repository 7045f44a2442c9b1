using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Tests.Internet
{
    /// <summary>
    /// A server on this machine (127.0.0.1, a free port) that stands where the program's server
    /// settings point in a test: it keeps every request and answers each with Status and Reply,
    /// or hands each to the given handler.
    /// </summary>
    sealed class LocalServer : IDisposable
    {
        public class Request
        {
            public string Method;
            public Uri Url;
            public NameValueCollection Headers;
            public string Body;
        }

        private readonly HttpListener _listener = new HttpListener();

        public BlockingCollection<Request> Requests { get; } = new BlockingCollection<Request>();

        public int Status { get; set; } = 200;

        public string Reply { get; set; } = "";

        public string Address { get; }

        private readonly Action<HttpListenerContext> _handler;

        public LocalServer(Action<HttpListenerContext> handler = null)
        {
            _handler = handler;
            Address = "http://127.0.0.1:" + FreePort();
            _listener.Prefixes.Add(Address + "/");
            _listener.Start();
            Task.Run(() => Serve());
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                if (_handler != null)
                {
                    _handler(context);
                    continue;
                }
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    Requests.Add(new Request { Method = context.Request.HttpMethod, Url = context.Request.Url, Headers = context.Request.Headers, Body = reader.ReadToEnd() });
                }
                byte[] reply = Encoding.UTF8.GetBytes(Reply);
                context.Response.StatusCode = Status;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public string Url(string path)
        {
            return Address + "/" + path;
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// The next request that arrives within ten seconds.
        /// </summary>
        public Request Next()
        {
            Request request;
            if (!Requests.TryTake(out request, TimeSpan.FromSeconds(10)))
            {
                throw new TimeoutException("no request reached the local server");
            }
            return request;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
