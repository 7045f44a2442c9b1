/*
 * Stand-in for the vendor's licence server, which cannot be had here: the account centre that calriVio.Account.UserCenter
 * (AccountManage) signs in to and checks its token with. It listens on this machine at the address
 * given (the "AccountServerHost" setting) and refuses every request, sign-in and token check alike,
 * answering as the account centre answers an order number that is not valid: an error status with
 * the reason under errors.auth. No copy of the program becomes registered through it.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace LicenceServer
{
    public sealed class AccountServer : IDisposable
    {
        /// <summary>
        /// The reason every answer gives.
        /// </summary>
        public const string Refusal = "The order number is not valid.";

        private static readonly byte[] Answer = Encoding.UTF8.GetBytes("{\"message\":\"" + Refusal + "\",\"errors\":{\"auth\":[\"" + Refusal + "\"]}}");

        private readonly HttpListener _listener = new HttpListener();

        public string Address { get; }

        /// <summary>
        /// Listens at address ("http://127.0.0.1:8080"; a bare host is taken as http).
        /// </summary>
        public AccountServer(string address)
        {
            Address = (address.Contains("://") ? address : "http://" + address).TrimEnd('/');
            _listener.Prefixes.Add(Address + "/");
            _listener.Start();
            Task.Run(() => Serve());
        }

        /// <summary>
        /// Started as a program: listens at the first argument, else the "AccountServerHost"
        /// setting in LicenceServer.exe.config, else this machine, until Enter is pressed.
        /// </summary>
        public static void Main(string[] args)
        {
            var address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["AccountServerHost"] ?? "localhost";
            using (var server = new AccountServer(address))
            {
                Console.WriteLine("Licence server stand-in at {0}: every sign-in is refused. Enter stops it.", server.Address);
                Console.ReadLine();
            }
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                context.Request.InputStream.CopyTo(Stream.Null);
                Trace.TraceInformation(string.Format("Licence server: <{0}> refused.", context.Request.Url.AbsolutePath));
                context.Response.StatusCode = 401;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(Answer, 0, Answer.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
