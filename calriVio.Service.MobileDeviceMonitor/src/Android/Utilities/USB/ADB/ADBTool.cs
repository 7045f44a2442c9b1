/*
 * Drives adb.exe from the application base directory to find USB-connected Android devices and to
 * check, install, start, stop and uninstall the companion app. Every command goes through
 * startcmd, which runs adb.exe with an argument string and returns its printed text, and callers
 * parse that text by searching for known words. IsDeviceExists calls GetConnectedDevice, which
 * lists devices with GetAdbDevices and parses them with CreateDevices. When the list is empty it
 * restarts the adb server. When the server does not answer, it ends whatever holds the adb port
 * via KillAdbPort and PortTool. Results go to DeviceConnection.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.ADB
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum;
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.FSocket;
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.APK;
    using calriVio.Service.MobileDeviceMonitor.Utility;
    using System.Threading;
    using System.Threading.Tasks;


    public static class ADBTool
    {
        /// <summary>
        /// Passed to the started app as the integer extra "port" in Shell_Startapp.
        /// </summary>
        static readonly int servicePort = 53518;
        static readonly string _adbName = "adb.exe";
        static readonly string _defaultDevice = "devices";
        /// <summary>
        /// Upper bound on the device list queries IsDeviceExists makes while waiting for the serial
        /// to appear.
        /// </summary>
        static readonly int _tryAgainTime = 50;

        /// <summary>
        /// In every format string {0} is the device serial; startcmd passes the built string to
        /// adb.exe directly, not through cmd.exe.
        /// </summary>
        private const string shell_packages = "-s {0} shell pm list packages";
        private const string shell_package_info = "-s {0} shell dumpsys package {1}";
        private const string shell_uninstallapp = "-s {0} uninstall {1}";
        /// <summary>
        /// -r reinstalls over an existing copy. The -s variant below asks for the SD card as
        /// install location, and InstallApk tries it only after a plain install has failed.
        /// </summary>
        private const string shell_installapp = "-s {0} install -r {1}";
        private const string shell_installapp_sdcard = "-s {0} install -s {1}";
        private const string shell_power = "-s {0} shell dumpsys power";
        /// <summary>
        /// Key event 26 is the power key, which toggles the screen, so WakeUpDevice sends it only
        /// when the display reports OFF.
        /// </summary>
        private const string shell_keyevent = "-s {0} shell input keyevent 26";
        public static string Shell_TcpForward = "-s {0} forward tcp:{1} tcp:{2}";
        public static string Shell_TcpRemoveForward = "-s {0} forward --remove tcp:{1}";

        public static string Shell_Startapp = "-s {0} shell am start -n {1}/{2} --ei port {3}"; 

        public static string Shell_StopApp = "-s {0} shell am force-stop {1}";

        public static string Shell_BatteryLevel = "-s {0} shell dumpsys battery";

        /// <summary>
        /// The pipe and grep run in the device shell, because adb joins the arguments after shell
        /// into one device command.
        /// </summary>
        public static string Shell_CheckAppIsRunningFroeground = "-s {0} shell dumpsys window windows | grep -E 'mCurrentFocus|mFocusedApp'";

        public static string Adb_WaitForDevice = "-s {0} wait-for-device";

        public static string Adb_KillServer = "-s {0} kill-server";
        public static string Adb_KillServerNoSerialNumber = "kill-server";
        public static string Adb_StartServer = "-s {0} start-server";
        public static string Adb_StartServerNoSerialNumber = "start-server";

        /// <summary>
        /// Runs once before ADBTool is first used. Each of adb.exe and its two DLLs that is missing
        /// from the base directory is handed to ResourceTool.ReleaseResource with its full target
        /// path. A file already present is left as it is.
        /// </summary>
        static ADBTool()
        {
            List<string> fileNames = new List<string>();
            fileNames.Add(_adbName);
            fileNames.Add("AdbWinApi.dll");
            fileNames.Add("AdbWinUsbApi.dll");
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string fileName in fileNames)
            {
                string fullPath = Path.Combine(baseDirectory, fileName);
                if (!File.Exists(fullPath))
                {
                    ResourceTool.ReleaseResource(fileName, fullPath);
                }
            }
        }

        /// <summary>
        /// Kill running adb processes.
        /// </summary>
        internal static void KillAdbProcess()
        {
            try
            {
                // Matches any process whose name contains "adb", and kills only those whose main
                // module path ends in adb.exe. Reading MainModule can throw for processes of
                // another user or bitness, and such a process is skipped.
                IEnumerable<Process> processes = Process.GetProcesses().Where(p => p.ProcessName.Contains("adb"));
                if (processes != null && processes.Count() > 0)
                {
                    foreach (Process p in processes)
                    {
                        try
                        {
                            // EndsWith is case-sensitive here, so a main module path ending in
                            // ADB.EXE is not killed.
                            if (p.MainModule.FileName.EndsWith("adb.exe"))
                            {
                                p.Kill();
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// adb is exists.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        internal static bool IsDeviceExists(string serialNumber, string VID, string PID, ref string errorMessage)
        {
            // An empty first list returns false at once. Otherwise the list is queried again up to
            // 50 times until an entry whose serial matches case-insensitively appears, and
            // errorMessage keeps what the last query set. GetConnectedDevice restarts the adb
            // server and waits 1.5 s whenever a list is empty, so a device that never shows up can
            // keep this loop busy for long. The VID and PID passed in are copied onto the found
            // model before it is reported.
            bool flag = false;
            List<ConnectModel> connectedDevices = null;
            //Get Device's connect state.
            errorMessage = "";
            connectedDevices = GetConnectedDevice(VID, null, ref errorMessage);
            if (connectedDevices != null && connectedDevices.Count > 0)
            {
                ConnectModel connectedDevice = null;
                int trytime = _tryAgainTime;
                while (connectedDevice == null && trytime > 0)
                {
                    connectedDevices = GetConnectedDevice(VID, null, ref errorMessage);
                    if (connectedDevices != null)
                    {
                        connectedDevice = connectedDevices.Find(c => c.SerialNumber.ToLower() == serialNumber.ToLower());
                        flag = connectedDevice != null;
                    }
                    trytime--;
                }
                if (flag && connectedDevice != null)
                {
                    connectedDevice.Vid = VID;
                    connectedDevice.Pid = PID;
                    // Online reports OnDeviceConnecting and returns true, Offline reports
                    // OnDeviceDisconnected and returns false, and a status not handled here
                    // returns true.
                    switch (connectedDevice.Status)
                    {
                        case DeviceStatus.Online:
                            DeviceConnection.OnDeviceConnecting(connectedDevice);
                            break;
                        case DeviceStatus.Offline:
                            DeviceConnection.OnDeviceDisconnected(connectedDevice);
                            return false;
                        case DeviceStatus.Unauthorized:
                        case DeviceStatus.Unknow:
                            // The adb server restart runs as a separate task, so the failure
                            // report below does not wait for it. A retry recurses into a complete
                            // new search and repeats for as long as OnDeviceConnectFailed returns
                            // true.
                            Task.Factory.StartNew(() =>
                            {
                                StartAdbServer(connectedDevice.SerialNumber);
                            });
                            ConnectErrorModel connectError = new ConnectErrorModel
                            {
                                ErrorType = ConnectErrorType.USBUnauthorized,
                                Device = connectedDevice
                            };
                            //If the user is clicked to cancel the AllowUSB dialog on android device. Send the wait message,when
                            //receive retry we return adb is exists to reconnect.
                            bool rest = DeviceConnection.OnDeviceConnectFailed(connectError);
                            if (rest)
                            {
                                flag = IsDeviceExists(serialNumber, VID, PID, ref errorMessage);
                            }
                            return flag;
                    }
                }
            }

            return flag;
        }
       
        /// <summary>
        /// With a serial, "-s X wait-for-device devices" first waits until that device is ready,
        /// and since startcmd has no time limit here the call blocks with it. Standard error is
        /// appended so server messages such as "adb server didn't ack" reach GetConnectedDevice.
        /// </summary>
        public static string GetAdbDevices(string serialNumber = null)
        {
            string tempResult;
            if (!string.IsNullOrEmpty(serialNumber))
            {
                tempResult = startcmd(string.Format("-s {0} wait-for-device " + _defaultDevice, serialNumber), true);
            }
            else
            {
                tempResult = startcmd(_defaultDevice, true);
            }
            return tempResult;
        }

        /// <summary>
        /// Result codes: "0001" when the package list is empty, and "0000" when no line equals
        /// "package:" plus APKTool.PackageName. "0002" means installed, with a version not older
        /// than the APK, unknown, or empty dumpsys output. "0003" means the bundled APK is newer,
        /// so device "1.2.3" against APK "1.2.4" gives "0003".
        /// </summary>
        internal static string CheckIfAppInstalled(string deviceNumber)
        {
            string result = startcmd(string.Format(shell_packages, deviceNumber));
            if (string.IsNullOrEmpty(result))
            {
                result = "0001";
            }
            else
            {
                List<string> packages = result.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                string pn = "package:" + APKTool.PackageName;
                if (string.IsNullOrEmpty(packages.FirstOrDefault(p => p == pn)))
                {
                    result = "0000";
                }
                else
                {
                    result = startcmd(string.Format(shell_package_info, deviceNumber, APKTool.PackageName));
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "0002";
                    }
                    else
                    {
                        string inDevice = GetAPKVersionName(result);
                        if (!string.IsNullOrEmpty(inDevice) && !string.IsNullOrEmpty(APKTool.VersionName))
                        {
                            // System.Version needs two to four numeric parts. A version name such
                            // as "1.2-beta" or a single number cannot be parsed and counts as
                            // version unknown.
                            Version inApplication, inApk;
                            result = Version.TryParse(inDevice, out inApplication) && Version.TryParse(APKTool.VersionName, out inApk) && inApk > inApplication ? "0003" : "0002";
                        }
                        else
                        {
                            result = "0002";
                        }
                    }
                }
            }
            return result;
        }

        internal static void UninstallDevice(string pNPDeviceID)
        {

        }

        /// <summary>
        /// Takes the text after the first "Packages:", where a match at position 0 counts as
        /// absent, and splits it on CRLF. It returns the first line containing versionName with
        /// that key removed, so "    versionName=2.1.0" gives "2.1.0". Returns an empty string when
        /// nothing matches.
        /// </summary>
        private static string GetAPKVersionName(string apkData)
        {
            string result = "";
            string sign = "Packages:";
            int pIndex = apkData.IndexOf(sign);
            if (pIndex > 0)
            {
                int valueIndex = pIndex + sign.Length;
                string subApkData = apkData.Substring(valueIndex, apkData.Length - valueIndex);

                if (!string.IsNullOrEmpty(subApkData))
                {
                    string[] packagesData = subApkData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (packagesData != null && packagesData.Count() > 0)
                    {
                        foreach (var data in packagesData)
                        {
                            if (data.Contains("versionName"))
                            {
                                result = data.Trim().Replace("versionName=", "");
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Runs adb.exe with the given arguments and returns its standard output, followed by its
        /// standard error when withError is set. A run still going after milliseconds is ended and
        /// gives what it printed until then. A missing adb.exe, or any exception, gives an empty
        /// string, which callers treat as failure.
        /// </summary>
        internal static string startcmd(string argument, bool withError = false, int milliseconds = Timeout.Infinite)
        {
            string path = GetADBPath();
            if (!File.Exists(path))
            {
                Trace.TraceWarning("adb.exe is not exists");
                return string.Empty;
            }
            string output = "";
            try
            {
                Process process = new Process()
                {
                    StartInfo =
                        {
                            FileName = path,
                            Arguments = argument,
                            UseShellExecute = false,
                            RedirectStandardInput = true,
                            RedirectStandardError = true,
                            RedirectStandardOutput = true,
                            CreateNoWindow = true,
                            WindowStyle = ProcessWindowStyle.Hidden,
                            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                        }
                };
                process.Start();
                process.StandardInput.AutoFlush = true;

                // Both streams are read while the child runs, so neither pipe can fill and block it.
                Task<string> error = process.StandardError.ReadToEndAsync();
                Task<string> read = process.StandardOutput.ReadToEndAsync();
                // Kill is reached only with a finite limit, such as the 3000 ms KillAdbPort
                // passes; reading Result afterwards waits for both streams to close.
                if (!process.WaitForExit(milliseconds))
                {
                    process.Kill();
                }
                output = read.Result + (withError ? error.Result : "");
                process.Close();
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("excute cmd width <" + argument + "> failed: " + ex.Message);
            }
            return output;
        }

        /// <summary>
        /// Uninstall app
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns>
        /// True:Success
        /// Fase:Failed
        /// </returns>
        internal static bool UnInstallApp(string deviceNumber)
        {
            // Uninstalls the fixed package com.calrivio.apptrans; empty output, as from a missing
            // adb.exe, gives false.
            string result = startcmd(string.Format(shell_uninstallapp, deviceNumber, "com.calrivio.apptrans"));
            if (string.IsNullOrEmpty(result))
            {
                return false;
            }
            return result.Contains("Success");
        }

        /// <summary>
        /// Wakes the screen, then installs imobieservice.apk, a relative path that resolves against
        /// the base directory startcmd uses as working directory. Returns "0000" on success, and
        /// "DEFAULT" on empty output or failure code "-99". For INSTALL_FAILED_USER_RESTRICTED the
        /// full adb output is returned unchanged. Any other failure is retried with the SD card
        /// flag, giving "0000" or that attempt's parsed failure text.
        /// </summary>
        internal static string InstallApk(string deviceNumber)
        {
            WakeUpDevice(deviceNumber);
            string result = startcmd(string.Format(shell_installapp, deviceNumber, "imobieservice.apk"));
            if (string.IsNullOrEmpty(result))
            {
                result = "DEFAULT";
            }
            else if (result.Contains("Success"))
            {
                result = "0000";
            }
            else
            {
                string failedError = GetInstallAPKFailedError(result);
                if (failedError != "INSTALL_FAILED_USER_RESTRICTED" && failedError != "-99")
                {
                    result = startcmd(string.Format(shell_installapp_sdcard, deviceNumber, "imobieservice.apk"));
                    // Empty output here contains no Success, and GetInstallAPKFailedError turns it
                    // into "DEFAULT".
                    if (result.Contains("Success"))
                    {
                        result = "0000";
                    }
                    else
                    {
                        result = GetInstallAPKFailedError(result);
                    }
                }
                else
                {
                    if (failedError == "-99")
                    {
                        result = "DEFAULT";
                    }
                }
            }
            return result;
        }

        private static void WakeUpDevice(string deviceNumber)
        {
            int state = GetDisplayPowerState(deviceNumber);
            // Only a definite OFF (1) sends the power key; ON (0) or an unreadable state (-1)
            // leaves the device alone.
            if (state == 1)
            {
                startcmd(string.Format(shell_keyevent,deviceNumber));
            }
        }

        /// <summary>
        /// Returns the text after the first "Failure", cut before any "ErrorCode", with CR, LF and
        /// brackets removed and trimmed. So "Performing install\r\nFailure [-99]\r\n" gives "-99".
        /// A Failure at position 0, no Failure at all, or an empty remainder gives "DEFAULT".
        /// </summary>
        private static string GetInstallAPKFailedError(string installResult)
        {
            string result = "";
            string beginStr = "Failure";
            int index = installResult.IndexOf(beginStr);
            if (index > 0)
            {
                try
                {
                    int startIndex = index + beginStr.Length;
                    result = installResult.Substring(startIndex, installResult.Length - startIndex);
                    if (result.Contains("ErrorCode"))
                    {
                        int index2 = result.IndexOf("ErrorCode");
                        if (index2 > 0)
                        {
                            result = result.Substring(0, index2);
                        }
                    }
                    if (!string.IsNullOrEmpty(result))
                    {
                        result = result.Replace("\r", "").Replace("\n", "").Replace("[", "").Replace("]", "");
                        if (!string.IsNullOrEmpty(result))
                        {
                            result = result.Trim();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (string.IsNullOrEmpty(result))
            {
                return "DEFAULT";
            }
            return result;
        }

        /// <summary>
        /// Check Device Display Power State.
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns>
        /// 0:Display Power: state=ON
        /// 1:Display Power: state=OFF
        /// -1:Exception
        /// </returns>
        private static int GetDisplayPowerState(string serialNumber)
        {
            // dumpsys power output is split on "\r\r", and the first piece containing "Display
            // Power" is judged by its ending. "Display Power: state=OFF" gives 1, a piece ending
            // in ON gives 0, and anything else stays -1.
            int result = -1;
            string adbResult = startcmd(string.Format(shell_power, serialNumber));
            if (!string.IsNullOrEmpty(adbResult))
            {
                string[] temp = adbResult.Split(new string[] { "\r\r" }, StringSplitOptions.RemoveEmptyEntries);
                if (temp != null && temp.Count() > 0)
                {
                    string data = temp.ToList().Find(a => a.Contains("Display Power"));
                    if (!string.IsNullOrEmpty(data))
                    {
                        if (data.EndsWith("OFF"))
                        {
                            result = 1;
                        }
                        else if (data.EndsWith("ON"))
                        {
                            result = 0;
                        }
                    }
                }
            }
            return result;
        }

        internal static bool StopApp(string deviceNumber)
        {
            string result = startcmd(string.Format(Shell_StopApp, deviceNumber, "com.calrivio.apptrans"));
            // True exactly when force-stop printed nothing on standard output.
            return string.IsNullOrEmpty(result);
        }

        internal static bool StartupApp(string deviceNumber)
        {
            // With serial ABC this runs "-s ABC shell am start -n
            // com.calrivio.apptrans/com.calrivio.apptrans.view.activity.LaunchActivity --ei port
            // 53518".
            string result = startcmd(string.Format(Shell_Startapp, deviceNumber, "com.calrivio.apptrans", "com.calrivio.apptrans.view.activity.LaunchActivity", servicePort));
            // "am start" reports problems as lines containing "Error". An empty result from a
            // failed adb launch counts as failure.
            return !string.IsNullOrEmpty(result) && !result.Contains("Error");
        }

        internal static void KillAdbServer(string serialNumber = null)
        {
            string path = GetADBPath();
            // Without a serial the plain kill-server form is used, and with one it is prefixed by
            // -s; either way the adb server stops for all devices.
            if (string.IsNullOrEmpty(serialNumber))
            {
                startcmd(Adb_KillServerNoSerialNumber);
            }
            else
            {
                startcmd(string.Format(Adb_KillServer, serialNumber));
            }
        }

        /// <summary>
        /// Kills the server first, so this is a restart. It blocks until both adb calls return, and
        /// IsDeviceExists runs it as a background task.
        /// </summary>
        public static void StartAdbServer(string serialNumber = null)
        {
            KillAdbServer(serialNumber);
            if (string.IsNullOrEmpty(serialNumber))
            {
                startcmd(Adb_StartServerNoSerialNumber);
            }
            else
            {
                startcmd(string.Format(Adb_StartServer, serialNumber));
            }
        }

        /// <summary>
        /// VPID is first passed to ADBDriverTool.CheckADBVenderRecord. Returns null on empty adb
        /// output, and otherwise a list that may be empty.
        /// </summary>
        private static List<ConnectModel> GetConnectedDevice(string VPID, string serialNumber, ref string errorCode)
        {
            errorCode = "";
            ADBDriverTool.CheckADBVenderRecord(VPID);
            string adbResult = GetAdbDevices(serialNumber);
            if (string.IsNullOrEmpty(adbResult))
            {
                return null;
            }
            // A server that does not answer leads to KillAdbPort. "0000" restarts the server and
            // parses one fresh listing, and "0001" returns null with errorCode empty. Any other
            // value, such as the name of a process that was not ended, becomes errorCode.
            if (adbResult.ToLower().Contains("adb server didn't ack"))
            {
                adbResult = KillAdbPort();
                if (adbResult == "0000")
                {
                    StartAdbServer();
                    adbResult = GetAdbDevices(serialNumber);
                    return CreateDevices(adbResult);
                }
                else
                {
                    if (adbResult != "0001")
                    {
                        errorCode = adbResult;
                    }
                    return null;
                }
            }

            List<ConnectModel> connectedDevice = CreateDevices(adbResult);
            // An empty list gets one server restart and a 1.5 s wait before listing again; if it
            // is still empty, the raw adb output becomes errorCode.
            if (connectedDevice == null || connectedDevice.Count == 0)
            {
                StartAdbServer();
                Thread.Sleep(1500);
                adbResult = GetAdbDevices(serialNumber);
                connectedDevice = CreateDevices(adbResult);
                if (connectedDevice == null || connectedDevice.Count == 0)
                {
                    errorCode = adbResult;
                }
            }
            
            return connectedDevice;
        }

        private static string KillAdbPort()
        {
            // Returns "0000" or a process name from FindADBPortProcess when the bind error names a
            // port, and otherwise the raw server output. For example, "cannot bind 'tcp:5037'\r\n"
            // is reduced to "5037".
            string result = "0001";
            string adbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _adbName);
            // "nodaemon server" runs adb in the foreground. When the port is taken it prints
            // "cannot bind 'tcp:PORT'" to stderr. The replaces strip that text down to the port
            // value, which is then searched for in netstat. When the port is free the server keeps
            // running, and it is ended after 3 s.
            result = startcmd("nodaemon server", true, 3000);
            if (!string.IsNullOrEmpty(result) && result.Contains("tcp"))
            {
                result = result.Replace("cannot bind 'tcp:", "").Replace("'\r\n", "").Replace("Output:[", "").Replace("]", "");
                PortTool portTool = new PortTool();
                return portTool.FindADBPortProcess(result);
            }
            return result;
        }
 
        #region Create Device-Tool Method.
        /// <summary>
        /// According adb devices return value,create connected device or connected devices.
        /// </summary>
        /// <param name="adbResult"></param>
        /// <returns></returns>
        private static List<ConnectModel> CreateDevices(string adbResult)
        {
            // Parses "adb devices" text line by line on CRLF. Returns null for empty input, and
            // otherwise a list that is empty when no line holds a status word.
            if (string.IsNullOrEmpty(adbResult))
            {
                return null;
            }
            string[] splited = adbResult.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (splited.Length == 0)
            {
                return null;
            }

            List<ConnectModel> connecteds = new List<ConnectModel>();

            for (int i = 0; i < splited.Length; i++)
            {
                if (string.IsNullOrEmpty(splited[i]))
                {
                    continue;
                }
                string tempValue = splited[i].Trim().ToLower();
                // The header contains "device" as well, so it has to be skipped before the status
                // test below.
                if (tempValue.Contains("list of devices attached"))
                {
                    continue;
                }
                if (tempValue.Contains("device") || tempValue.Contains("unauthorized") || tempValue.Contains("offline") || tempValue.Contains("unknow"))
                {
                    string[] singleDevice = splited[i].Split(new string[] { "\t", " " }, StringSplitOptions.RemoveEmptyEntries);
                    if (singleDevice == null || singleDevice.Length == 0)
                    {
                        continue;
                    }

                    int serNumberIndex = 0;
                    for (int j = 0; j < singleDevice.Count(); j++)
                    {
                        string s = singleDevice[j].Trim().ToLower();
                        // The serial is the token just before the first exact status word, so
                        // "emulator-5554\tdevice" gives serial emulator-5554 with status device. A
                        // status word as the first token leaves the index at 0, and the line is
                        // dropped.
                        if (s == "device" || s == "unauthorized" || s == "offline" || s == "unknow")
                        {
                            serNumberIndex = j;
                            break;
                        }
                    }

                    if ((serNumberIndex) > 0)
                    {
                        string serNumber = singleDevice[serNumberIndex - 1];
                        string singleDeviceStatus = singleDevice[serNumberIndex];
                        ConnectModel connected = CreateDevice(singleDeviceStatus, serNumber);
                        connecteds.Add(connected);
                    }

                }
            }
            return connecteds;
        }

        private static ConnectModel CreateDevice(string singleDeviceStatus, string serNumber)
        {
            DeviceStatus status;
            // Any status other than device, offline or unauthorized maps to Unknow. The serial is
            // trimmed and the model is created as a USB connection.
            switch (singleDeviceStatus.ToLower())
            {
                case "device":
                    status = DeviceStatus.Online;
                    break;
                case "offline":
                    status = DeviceStatus.Offline;
                    break;
                case "unauthorized":
                    status = DeviceStatus.Unauthorized;
                    break;
                default://unknow and other status.
                    status = DeviceStatus.Unknow;
                    break;
            }
            return new ConnectModel(ConnectedType.USB)
            {
                SerialNumber = serNumber.Trim(),
                Status = status,
                ConnectBy = ConnectedByType.USB
            };
        }
        #endregion

        /// <summary>
        /// The same path the static constructor fills with adb.exe.
        /// </summary>
        public static string GetADBPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _adbName);
        }

    }
}
