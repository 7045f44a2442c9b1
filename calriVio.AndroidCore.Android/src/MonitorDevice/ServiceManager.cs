/*
 * Waits for the phone-side services to come up by running adb logcat filtered to one log tag and
 * watching its output. WaitServiceSocket starts the command and a 5-second timer together.
 * SocketPrepareCompleteEvent is raised when two listening marker lines have been seen or when the
 * timer fires, whichever comes first.
 */
using calriVio.AndroidCore.Android.Cmd;
using calriVio.AndroidCore.Android.Model;
using System;
using System.IO;
using System.Timers;
using System.Diagnostics;
using System.Windows.Forms;

namespace calriVio.AndroidCore.Android.MonitorDevice
{
    class ServiceManager
    {
        private ShellCmd shellCmd;
        public ARDeviceInfo deviceObject = null;
        private System.Timers.Timer dTimer = null;
        private int ConnectCount = 0;
        public event SocketPrepareCompleteHandler SocketPrepareCompleteEvent;
        public ServiceManager(ARDeviceInfo deviceInfo)
        {
            this.deviceObject = deviceInfo;
        }

        public delegate void SocketPrepareCompleteHandler(ServiceManager serviceManager);
        /// <summary>
        /// Returns the Windows Forms startup folder, falling back to the AppDomain base directory
        /// when that throws or is empty; it may return an empty string.
        /// </summary>
        public static string GetStartupPath()
        {
            string str = "";
            try
            {
                str = Application.StartupPath;
            }
            catch
            {
                Trace.TraceInformation("Application.StartupPath Error!");
            }
            if (string.IsNullOrEmpty(str))
            {
                try
                {
                    str = AppDomain.CurrentDomain.BaseDirectory;
                }
                catch
                {
                    Trace.TraceInformation("AppDomain.CurrentDomain.BaseDirectory Error!");
                }
            }
            return str;
        }
        /// <summary>
        /// calriVioADB 服务是否起起来
        /// </summary>
        public void WaitServiceSocket()
        {
            // Without a serial number, logcat runs without -s and goes to adb's default device.
            var deviceId = deviceObject != null ? deviceObject.SerialNumber : "";
            // adb.exe is expected next to the application.
            var exePath = Path.Combine(GetStartupPath(), "adb.exe");
            var argument = "";
            if (string.IsNullOrEmpty(deviceId))
            {
                argument = "logcat -s calriVioADB";
            }
            else
            {
                // Double quotes are stripped from the serial so the quoted argument stays one
                // token.
                argument = string.Format("-s \"{0}\" logcat -s calriVioADB", deviceId.Replace("\"", ""));
            }
            shellCmd = new ShellCmd();
            shellCmd.cmdResultEvent += shellCmd_cmdResultEvent;
            shellCmd.AsyncCmdExcute(exePath, argument);
            StartWaitTime();
        }

        private void StartWaitTime()
        {
            dTimer = new System.Timers.Timer();
            dTimer.Interval = 1000 * 5;
            dTimer.Elapsed += new ElapsedEventHandler(Heart_Tick);
            dTimer.Start();
        }
        /// <summary>
        /// Closing the timer on its first tick makes this a one-shot timeout; the event is raised
        /// even though no marker was seen.
        /// </summary>
        private void Heart_Tick(object sender, ElapsedEventArgs e)
        {
            if (dTimer != null)
            {
                dTimer.Close();
            }
            if (shellCmd != null)
            {
                shellCmd.cmdResultEvent -= shellCmd_cmdResultEvent;
            }
            if (SocketPrepareCompleteEvent != null)
            {
                SocketPrepareCompleteEvent(this);
            }
        }
        private void shellCmd_cmdResultEvent(string cmdResult)
        {
            if (string.IsNullOrEmpty(cmdResult))
            {
                return;
            }

            // Each webSocket or http listening line adds one; at two, both servers count as up and
            // the counter resets.
            if (cmdResult.Contains("calriVio_webSocket_Listenning"))
            {
                ConnectCount++;
            }
            else if (cmdResult.Contains("calriVio_http_Listenning"))
            {
                ConnectCount++;
            }
            if (ConnectCount == 2)//webSocket and http server OK
            {
                CalriVioAppServerStarted();
                ConnectCount = 0;
            }
        }

        /// <summary>
        /// Stops the timeout and unsubscribes from the logcat output before raising the event.
        /// </summary>
        public void CalriVioAppServerStarted()
        {
            if (dTimer != null)
            {
                dTimer.Close();
            }
            if (shellCmd != null)
            {
                shellCmd.cmdResultEvent -= shellCmd_cmdResultEvent;
            }
            //next connect web socket
            if (SocketPrepareCompleteEvent != null)
            {
                SocketPrepareCompleteEvent(this);
            }
        }
    }
}
