/*
 * Stand-in for the vendor's licence (activation) server, which cannot be had here. It is no
 * server and makes no network call: every activation asked of it is refused, so a copy of the
 * program never becomes registered through it.
 */
using System.Diagnostics;

namespace LicenceServer
{
    public class LicenceServerClient
    {
        public LicenceServerClient(string serverAddress)
        {
            ServerAddress = serverAddress;
        }

        /// <summary>
        /// The address the real server would be reached at (a setting; this machine by default).
        /// </summary>
        public string ServerAddress { get; }

        /// <summary>
        /// Asks to activate the licence of email with code. Always refused; message says so.
        /// </summary>
        public bool Activate(string email, string code, out string message)
        {
            message = "Activation refused by the licence server.";
            Trace.TraceInformation(string.Format("Licence server <{0}>: activation of <{1}> refused.", ServerAddress, email));
            return false;
        }
    }
}
