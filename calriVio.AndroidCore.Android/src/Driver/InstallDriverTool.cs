/*
 * Launches the separate AdDriver.exe installer found beside the application, passing it a
 * semicolon-separated argument built from the device id, a driver choice and a window handle.
 * getInstence hands out one shared instance. When the current user is in the Users role, the
 * installer starts with the runas verb, which asks Windows for elevation. A missing installer and
 * failures to start are written to Trace and not rethrown.
 */
using System;
using System.Text;
using System.Linq;
using System.Management;
using System.IO;
using System.Security.Principal;
using System.Diagnostics;

namespace calriVio.AndroidCore.Android.Driver
{
    public class InstallDriverTool
    {
        private static InstallDriverTool _instence;

        private bool _localInstall = true;

        public bool LocalInstall
        {
            get { return _localInstall; }
            set { _localInstall = value; }
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static InstallDriverTool getInstence()
        {
            if (_instence == null)
            {
                _instence = new InstallDriverTool();
                return _instence;
            }
            return _instence;
        }

        /// <summary>
        /// Builds vpid;choice;handle; where choice is local in the universal case, otherwise the
        /// lower-cased, trimmed driver name, or currency when the name is null or empty. Example:
        /// vpid v1, driverName " Foo " and handle 1234 give v1;foo;1234;, and with isUniversal true
        /// the result is v1;local;1234;.
        /// </summary>
        public void OpenInstallDriverWindow(IntPtr WindowIntPtr, string driverName, string vpid, bool isUniversal)
        {
            var arg = new StringBuilder();
            arg.Append(vpid);
            arg.Append(";");
            if (isUniversal)
            {
                isUniversal = false;
                arg.Append("local");
            }
            else
            {
                if (string.IsNullOrEmpty(driverName))
                {
                    arg.Append("currency");
                }
                else
                {
                    arg.Append(driverName.ToLower().Trim());
                }
            }
            arg.Append(";");
            arg.Append(WindowIntPtr.ToInt64());
            arg.Append(";");

            StartupDriverInstall(arg.ToString());
        }

        private static void StartupDriverInstall(String argument)
        {
            var current = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AdDriver.exe");
            if (!File.Exists(path))
            {
                Trace.TraceInformation("not found driver install program.");
                return;
            }

            // Declining the elevation prompt makes Process.Start throw; the catch below records
            // it.
            if (current.IsInRole(WindowsBuiltInRole.User))
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = path;
                psi.Verb = "runas";
                psi.Arguments = argument;
                try
                {
                    Process.Start(psi);
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Start driver install application Error, Exception:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    Process.Start(path, argument);
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Start driver install application Error, Exception:" + ex.Message);
                }
            }
        }
    }
}
