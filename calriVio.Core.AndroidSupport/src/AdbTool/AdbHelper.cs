/*
 * Runs adb.exe to list attached Android devices, recover an adb server that stops answering,
 * check, install, start, stop and uninstall one app package, and read whether that app runs or has
 * focus and whether the screen is on. Each call resolves the adb path, fills an argument template
 * with the device serial, runs adb as a hidden child process and parses the text it prints by
 * splitting on line breaks and searching for fixed keywords. Results come back as booleans, parsed
 * device models, or short string codes such as "0000" and "0001", whose meaning differs from
 * method to method. Package names, activity names and versions are read from ApkHelper's static
 * members. The only mutable state is WaitDeviceTime, which GetAdbDevices resets after each
 * serial-specific query.
 */
using calriVio.Core.AndroidSupport.ApkTool;
using calriVio.Core.AndroidSupport.Model;
using calriVio.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Sockets;

namespace calriVio.Core.AndroidSupport.AdbTool
{
    /// <summary>
    /// Static wrapper around adb.exe found next to the executable; every command runs as a child
    /// process and returns its standard output (and its standard error where asked for), or an
    /// empty string on failure.
    /// </summary>
    public static class AdbHelper
    {
        /// <summary>
        /// Passed as the fourth format argument of AdbCode.Shell_Startapp by both startApp
        /// overloads.
        /// </summary>
        private const int service_port = 53518;

        private const string find_device = "devices";
        /// <summary>
        /// In these templates {0} is the device serial given to -s; {1} and {2} are a package name
        /// or a file path filled in by the calling method.
        /// </summary>
        private const string shell_packages = "-s {0} shell pm list packages";
        private const string shell_package_info = "-s {0} shell dumpsys package {1}";
        private const string shell_services = "-s {0} shell dumpsys activity services";
        private const string shell_process = "-s {0} shell dumpsys activity processes";

        private const string shell_activities = "-s {0} shell dumpsys activtiy activities";
        /// <summary>
        /// No Windows shell is involved, so the grep pipe reaches adb as plain argument text and
        /// the filtering happens in the device shell.
        /// </summary>
        private const string shell_focusApk = "-s {0} shell dumpsys activity | grep mFocusedActivity";
        private const string shell_deviceInfo = "-s {0} shell dumpsys package";

        /// <summary>
        /// -r reinstalls over an existing copy; InstallApp tries this first.
        /// </summary>
        private const string shell_installapp = "-s {0} install -r {1}";
        /// <summary>
        /// -s asks adb to install to external storage; InstallApp uses it only as a second attempt.
        /// </summary>
        private const string shell_installapp_sdcard = "-s {0} install -s {1}";

        private const string shell_uninstallapp = "-s {0} uninstall {1}";
        private const string shell_rmapk = "-s {0} shell rm system/app/{1}/{2}";

        private const string shell_screenShot = "-s {0} shell screencap {1}";

        private const string shell_getApkInfo = "-s {0} shell dumpsys package {1}";

        /// <summary>
        /// 26 is Android's power key code; Wakeupscreen sends it only when the display reads as
        /// off, because a press on a lit screen would turn it off.
        /// </summary>
        private const string shell_keyevent = "-s {0} shell input keyevent 26";

        private const string shell_ps = "-s {0} shell ps";

        private const string shell_pidof = "-s {0} shell pidof {1}";

        private const string shell_power = "-s {0} shell dumpsys power";

        /// <summary>
        /// Defaults to 4000; GetAdbDevices sets it back to 4000 after each serial-specific query,
        /// so a value set by a caller applies to the next such query only.
        /// </summary>
        private static int _waitDeviceTime = 4000;

        public static int WaitDeviceTime
        {
            get { return _waitDeviceTime; }
            set { _waitDeviceTime = value; } 
        }
        /// <summary>
        /// Get ADB Devices Info
        /// </summary>
        /// <returns></returns>
        public static string GetAdbDevices(string serialNumber = null)
        {
            string adbFullName = getadbPath();
            if (string.IsNullOrEmpty(adbFullName))
            {
                // Null rather than empty marks a missing adb.exe; getConnectDevices then returns
                // null and InstallApp reports "0025".
                return null;
            }
            string result;
            if (!string.IsNullOrEmpty(serialNumber))
            {
                // wait-for-device holds until this serial is attached, then the same adb run
                // prints the device list.
                result = startcmd(adbFullName, string.Format("-s {0} wait-for-device devices", serialNumber), WaitDeviceTime);
                WaitDeviceTime = 4000;
            }
            else
            {
                result = startcmd(adbFullName, "devices", 20000);
            }
            return result;
        }

        /// <summary>
        /// Returns the parsed device list or null. errorCode stays empty unless a recovery step
        /// fails; it then holds KillPort's code or, after a failed server restart, the raw adb
        /// text.
        /// </summary>
        public static List<AdbConnectDeviceModel> getConnectDevices(string VPID, string serialNumber, ref string errorCode)
        {
            errorCode = "";
            ADBUsbTool _usbTool = new ADBUsbTool();
            _usbTool.CheckADBVenderRecord(VPID);

            string adbResult = GetAdbDevices(serialNumber);
            if (string.IsNullOrEmpty(adbResult))
            {
                return null;
            }
            // If KillAdbPort returns "0000", the server is restarted and listed again, and that
            // list is returned even if it is empty; "0001" gives null with errorCode left empty;
            // any other code is returned in errorCode.
            if (adbResult.ToLower().Contains("adb server didn't ack"))
            {
                adbResult = KillAdbPort();
                if (adbResult == "0000")
                {
                    KillAdbServer();
                    StartAdbServer();
                    adbResult = GetAdbDevices(serialNumber);
                    return createDevices(adbResult);
                }
                else if (adbResult != "0001")
                {
                    errorCode = adbResult;
                }
                return null;
            }

            List<AdbConnectDeviceModel> list = createDevices(adbResult);
            // When nothing parses, the server is killed and started once and the listing is
            // retried; if that also gives no device, the raw adb output becomes errorCode.
            if (list == null || list.Count == 0)
            { 
                KillAdbServer();
                StartAdbServer();
                adbResult = GetAdbDevices(serialNumber);
                list = createDevices(adbResult);
                if (list == null || list.Count == 0)
                {
                    errorCode = adbResult;
                }
            }
            return list;
        }

        /// <summary>
        /// Kill Adb Service
        /// </summary>
        /// <returns></returns>
        private static string KillAdbPort()
        {
            string adbFullName = getadbPath();
            if (string.IsNullOrEmpty(adbFullName))
            {
                return "0001";
            }

            // The bind error comes on standard error. With the port free, the server keeps
            // running and is ended after 3 s.
            string adbResult = startcmd(adbFullName, "nodaemon server", true, 3000);

            // A bind error contains "tcp", and the replacements strip it down to the port: "cannot
            // bind 'tcp:1234'\r\n" becomes "1234". That text goes to KillPort.FindADBPortProcess,
            // whose code is returned; no adb.exe or no bind error gives "0001".
            if (!string.IsNullOrEmpty(adbResult) && adbResult.Contains("tcp"))
            {
                adbResult = adbResult.Replace("cannot bind 'tcp:", "").Replace("'\r\n", "").Replace("Output:[", "").Replace("]", "");

                KillPort helper = new KillPort();
                return helper.FindADBPortProcess(adbResult);
            }
            return "0001";
        }

        /// <summary>
        /// Parses an adb devices listing line by line. For "ABC123\tdevice" the tokens are
        /// ["ABC123", "device"], the status word sits at index 1, and the token before it, ABC123,
        /// becomes the serial with status Online. Returns null for empty input, otherwise a list
        /// that may be empty.
        /// </summary>
        private static List<AdbConnectDeviceModel> createDevices(string adbResult)
        {
            if (string.IsNullOrEmpty(adbResult)) { return null; }
            string[] values = adbResult.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            if (values.Length == 0) { return null; }

            List<AdbConnectDeviceModel> list = new List<AdbConnectDeviceModel>();

            for (int i = 0; i < values.Length; i++)
            {
                if (!string.IsNullOrEmpty(values[i]))
                {
                    string status = values[i].Trim().ToLower();

                    if (status.Contains("list of devices attached"))
                    {
                        continue;
                    }
                    else if (status.Contains("device") || status.Contains("unauthorized") || status.Contains("offline") || status.Contains("unknow"))
                    {
                        string[] details = values[i].Split(new string[] { "\t", " "}, StringSplitOptions.RemoveEmptyEntries);
                        if (details != null && details.Length != 0)
                        {
                            int index = 0;
                            for (int j = 0; j < details.Count(); j++)
                            {
                                string temp = details[j].Trim().ToLower();

                                if (temp == "device" || temp == "unauthorized" || temp == "offline" || temp == "unknow")
                                {
                                    index = j;
                                    break;
                                }
                            }
                            // index stays 0 when no token is an exact status word, and a status
                            // word in first position has no serial before it, so neither case adds
                            // a device.
                            if(index > 0)
                            {
                               string serialnumber = details[index - 1];
                                 
                               AdbConnectDeviceModel device = createDevice(details[index], serialnumber);
                               list.Add(device);
                            }
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        ///  this Method was Restart Listening on ADB
        /// </summary>
        public static void RestartListeningOnADB()
        {
            string adbFullName = getadbPath();
            if (string.IsNullOrEmpty(adbFullName))
            {
                return;
            }
            // adb usb restarts the device-side daemon listening on USB; the output is not checked.
            string adbResult = startcmd(adbFullName, "usb");
        }

        private static AdbConnectDeviceModel createDevice(string singleDeviceStatus, string serNumber)
        {
            DeviceStatus tmpStatus;

            // The match ignores case, so "OFFLINE" also maps to Offline; any word other than these
            // three maps to Unknow.
            switch (singleDeviceStatus.ToLower())
            {
  
                case "device":
                    tmpStatus = DeviceStatus.Online;
                    break;

                case "offline":
                    tmpStatus = DeviceStatus.Offline;
                    break;

                case "unauthorized":
                    tmpStatus = DeviceStatus.Unauthorized;
                    break;

                default:
                    tmpStatus = DeviceStatus.Unknow;
                    break;
            }

            return new AdbConnectDeviceModel { SerialNumber = serNumber.Trim(), Status = tmpStatus };
        }
        /// <summary>
        /// Check Device is Running
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool CheckAPKIsRunning(string serialNumber)
        {
            // pidof prints a process id only when a process with that name exists, so any output
            // counts as running; empty output, including from a missing adb.exe, falls through to
            // the ps check.
            string data = cmdAdb(string.Format(shell_pidof, serialNumber, ApkHelper.Manifest_PageName));
     
            if (!string.IsNullOrEmpty(data))
            {
                return true;
            }

            data = cmdAdb(string.Format(shell_ps, serialNumber));
            if (!string.IsNullOrEmpty(data))
            {
                // If the text has no "\r\r", the whole output becomes one element and Find still
                // searches all of it; the package name appearing anywhere in a chunk counts, even
                // as part of a longer name.
                string[] list = data.Split(new string[] { "\r\r" }, StringSplitOptions.RemoveEmptyEntries);
                if (list != null && list.Length != 0)
                {
                    string result = list.ToList().Find(r => r.Contains(ApkHelper.Manifest_PageName));
                    if (!string.IsNullOrEmpty(result))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when the focused-activity text from the device contains
        /// ApkHelper.Manifest_PageName; empty output, such as grep finding nothing, gives false.
        /// </summary>
        public static bool ChekeApkIsFrontDesk(string serialNumber)
        {
            bool result = false;
            string adbResult = cmdAdb(string.Format(shell_focusApk, serialNumber));
           
            if (!string.IsNullOrEmpty(adbResult))
            {
                string[] tmpArray = adbResult.Split(new string[] { "\r\r" }, StringSplitOptions.RemoveEmptyEntries);
                if (tmpArray != null && tmpArray.Length != 0)
                {
                    string name = tmpArray.ToList().Find(r => r.Contains(ApkHelper.Manifest_PageName));
                    if(!string.IsNullOrEmpty(name))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 1 when the first chunk mentioning "Display Power" ends with OFF, 0 when it ends
        /// with ON, and -1 for no adb, no serial, no output or any other ending; "Display Power:
        /// state=OFF" gives 1.
        /// </summary>
        public static int GetDisplayPowerState(string serialNumber)
        {
            string adbFullName = getadbPath();
            if (string.IsNullOrEmpty(adbFullName) || string.IsNullOrEmpty(serialNumber))
            {
                return -1;
            }
            int result = -1;
            string adbResult = startcmd(adbFullName, string.Format(shell_power, serialNumber));
            if (!string.IsNullOrEmpty(adbResult))
            {
                string[] tmpArray = adbResult.Split(new string[] { "\r\r"}, StringSplitOptions.RemoveEmptyEntries);
                if (tmpArray != null && tmpArray.Count() > 0)
                {
                    string displayPowerDesc = tmpArray.ToList().Find(a => a.Contains("Display Power"));
                    if (!string.IsNullOrEmpty(displayPowerDesc))
                    {
                        if(displayPowerDesc.EndsWith("OFF"))
                        {
                            result = 1;
                        }
                        else if(displayPowerDesc.EndsWith("ON"))
                        {
                            result = 0;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Kill Adb Server
        /// </summary>
        /// <param name="serialNumber"></param>
        public static void KillAdbServer(string serialNumber = null)
        {
            string adbFullName = getadbPath();
            if (string.IsNullOrEmpty(adbFullName))
            {
                return;
            }

            if (string.IsNullOrEmpty(serialNumber))
            {
                startcmd(adbFullName, AdbCode.Adb_KillServerNoSerialNumber);
            }
            else
            {
                startcmd(adbFullName, string.Format(AdbCode.Adb_KillServer, serialNumber));
            }
        }

        /// <summary>
        /// Start Adb Server
        /// </summary>
        /// <param name="serialNumber"></param>
        public static void StartAdbServer(string serialNumber = null)
        {
            string adbFullName = getadbPath();
            if (string.IsNullOrEmpty(adbFullName)) { return; }

            if (string.IsNullOrEmpty(serialNumber))
            {
                startcmd(adbFullName, AdbCode.Adb_StartServerNoSerialNumber);
            }
            else
            {
                startcmd(adbFullName, string.Format(AdbCode.Adb_StartServer, serialNumber));
            }
        }

        /// <summary>
        /// Runs AdbCode.Adb_WaitForDevice, then a separate devices listing, and returns true only
        /// if the serial appears there (case-insensitive) with status Online; an unauthorized or
        /// offline entry gives false.
        /// </summary>
        public static bool WaitForDevice(string serialNumber)
        {
            string adbFullName = getadbPath();

            if(string.IsNullOrEmpty(adbFullName))
            {
                return false;
            }
            startcmd(adbFullName, string.Format(AdbCode.Adb_WaitForDevice, serialNumber));
            string devicesStr = startcmd(adbFullName, "devices");

            if(string.IsNullOrEmpty(devicesStr)) { return false; }

            List<AdbConnectDeviceModel> devices = createDevices(devicesStr);

            if(devices != null && devices.Count > 0 && 
                devices.Exists(d=> d.SerialNumber.ToLower() == serialNumber.ToLower() && d.Status == DeviceStatus.Online))
            {
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// ScreenShot
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool ScreenShot(string serialNumber, string path)
        {
            string adbFullName = getadbPath();
            

            if (!string.IsNullOrEmpty(adbFullName))
            {
                // {1} is a path on the device, because screencap runs there. Only fully empty
                // output counts as success, so any printed text is treated as failure.
                string result = startcmd(adbFullName, string.Format(shell_screenShot, serialNumber, path));
                if (result == "")
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Kill Adb Port Process
        /// </summary>
        public static void KillAdbProcess()
        {
            try{
                // The name filter uses Contains, and the file-name check narrows it to executables
                // ending in adb.exe. An exception from any process, such as reading MainModule,
                // ends the loop and is traced, not rethrown.
                IEnumerable<Process> processes = Process.GetProcesses().Where(p => p.ProcessName.Contains("adb"));
                if (processes != null && processes.Count() > 0)
                {    
                    foreach (Process process in processes)
                    {
                        if (process.MainModule.FileName.EndsWith("adb.exe"))
                        {
                            process.Kill();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
        }

        public static void KillTaskProcess(string processName)
        {
            try
            {
                // Double quotes are removed so the name cannot close the quoted /im value early; a
                // null name becomes empty.
                string cmstring = string.Format("taskkill /f /t /im \"{0}\"", (processName ?? "").Replace("\"", ""));
                using (Process p = new Process())
                {
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.FileName = "cmd.exe";
                    p.StartInfo.Arguments = cmstring;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.RedirectStandardInput = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.Start();
                    // Close frees the handle right after Start without waiting for the command to
                    // finish.
                    p.Close();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// Get Device APK Infomation
        /// </summary>
        /// <param name="serialNumber"></param>
        public static void GetDeviceAPKInfo(string serialNumber)
        {
            string adbResult = cmdAdb(string.Format("-s {0} shell dumpsys package {1}", serialNumber, ApkHelper.Manifest_PageName));
            if (string.IsNullOrEmpty(adbResult))
            {
                Trace.TraceInformation("Install Application no result info. return false;");
                return;
            }
        }

        /// <summary>
        /// Returns "0001" when adb.exe is missing or pm list gives nothing usable, "0000" when the
        /// package is not listed, and "0003" when the installed versionName is lower than
        /// ApkHelper.VersionName. It returns "0002" in every other case: package info empty,
        /// version unreadable or missing, or the installed version not older.
        /// </summary>
        public static string CheckIfAppInstalled(string serialNumber)
        {
            if (string.IsNullOrEmpty(ApkHelper.PackageName))
            {
                ApkHelper.CheckApkAvailable(ApkEnum.FtpServiceAPK);
            }

            string adbFullName = getadbPath();
            if (string.IsNullOrEmpty(adbFullName))
            {
                return "0001";
            }
            
            string adbResult = startcmd(adbFullName, string.Format(shell_packages, serialNumber));
            if(!string.IsNullOrEmpty(adbResult))
            {
                // Splitting on the '\r' and '\n' characters and dropping empty pieces gives clean
                // lines for both \r\n and \r\r\n endings, which the exact match below needs.
                string[] resultArray = adbResult.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if(resultArray != null && resultArray.Length != 0)
                {
                    List<string> resultList = resultArray.ToList();
                    string findName = "package:" + ApkHelper.PackageName;

                    // The match is exact: "package:" plus the name must be a whole line, so a
                    // package whose name only starts with it does not count.
                    string result = resultList.Find(s => s == findName);
                    if (string.IsNullOrEmpty(result))
                    {
                        Trace.TraceInformation("PackageName:" + ApkHelper.PackageName + ", pm list packages - Not installed.");
                        return "0000";
                    }
                    
                    //查看安装包的相关信息
                    adbResult = startcmd(adbFullName, string.Format("-s {0} shell dumpsys package {1}", serialNumber, ApkHelper.PackageName));
                    if(string.IsNullOrEmpty(adbResult))
                    {
                        Trace.TraceInformation("Get imobieservice apk info failed.");
                        return "0002";    
                    }

                    //版本判断
                    try
                    {
                        string tmpVersion = GetAPKVersionName(adbResult);
                        if (!string.IsNullOrEmpty(tmpVersion) && !string.IsNullOrEmpty(ApkHelper.VersionName))
                        {
                            // Version needs two to four numeric parts. For "1.2.0" installed and
                            // VersionName "1.3", 1.3 > 1.2.0 and "0003" is returned; a value such
                            // as "5" or "1.2-beta" throws, is traced below and ends as "0002".
                            Version androidAppVersion = new Version(tmpVersion);
                            if (new Version(ApkHelper.VersionName) > androidAppVersion)
                            {
                                return "0003";
                            }
                        }
                        else
                        {
                            Trace.TraceInformation("apk version name is null.");
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.TraceInformation("Get Apk info exception:" + e.Message);
                    }
                    
                    return "0002";                    
                }
                else
                {
                    Trace.TraceInformation("pm list packages - Packages Data Invalid.");
                    return "0001";
                }
            }
            else
            {
                Trace.TraceInformation("pm list packages failed.");
                return "0001";
            }
        }

        /// <summary>
        /// Looks only past the first "Packages:", which must not sit at position 0, and takes the
        /// first \r\n-separated line containing versionName, so "    versionName=2.1.0" gives
        /// "2.1.0". Returns "" when either is missing.
        /// </summary>
        private static string GetAPKVersionName(string apkData)
        {
            string apkVersionName = "";
            string fieldStr = "Packages:";
            int index = apkData.IndexOf(fieldStr);

            if (index > 0)
            {
                int tmpIndex = index + fieldStr.Length;
                string tmpstr = apkData.Substring(tmpIndex, apkData.Length - tmpIndex);
                if (!string.IsNullOrEmpty(tmpstr))
                {
                    string[] tmpAarry = tmpstr.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (tmpAarry != null && tmpAarry.Count() > 0)
                    {
                        foreach (string tmps in tmpAarry)
                        {
                            if (tmps.Contains("versionName"))
                            {
                                apkVersionName = tmps.Trim().Replace("versionName=", "");
                                break;
                            }
                        }
                    }
                }
            }
            return apkVersionName;
        }

        /// <summary>
        /// Wakeup Android Screen
        /// </summary>
        /// <param name="serialNumber">serialNumber</param>
        public static void Wakeupscreen(string serialNumber)
        {
            int status = GetDisplayPowerState(serialNumber);
            // A state of -1 (unknown) sends nothing, the same as 0.
            if (status == 1)
            {
                cmdAdb(string.Format(shell_keyevent, serialNumber));
            }
        }

        /// <summary>
        /// [推荐使用这个方法安装APK]install app apk
        /// </summary>
        /// <param name="serialNumber">serialNumber</param>
        /// <returns>安装结果</returns>
        public static string InstallApp(string serialNumber)
        {
            // Null means adb.exe is missing and also gives "0025". An empty listing passes this
            // check; a non-empty one must contain the serial as a case-insensitive substring.
            string device = GetAdbDevices(null);
            if (device == null || (!string.IsNullOrEmpty(device) 
                && !device.ToLower().Contains(serialNumber.ToLower())))
            {
                return "0025"; //设备离线，重新插拔设备
            }

            AdbHelper.Wakeupscreen(serialNumber);
            string adbResult = cmdAdb(string.Format(shell_installapp, serialNumber, ApkHelper.FtpService_ApkName));
            if (string.IsNullOrEmpty(adbResult))
            {
                return "DEFAULT"; // default error
            }

            if (adbResult.Contains("Success"))
            {
                return "0000"; // success
            }

            // If the text after "Failure" is "[INSTALL_FAILED_USER_RESTRICTED]", no retry is made
            // and that constant is returned; "[-99]" gives "-99", which becomes "DEFAULT". Any
            // other failure retries once with install -s and returns that attempt's error.
            string error = GetInstallAPKFailedError(adbResult);

            if (error != "INSTALL_FAILED_USER_RESTRICTED" && error != "-99")
            {
                adbResult = cmdAdb(string.Format(shell_installapp_sdcard, serialNumber, ApkHelper.FtpService_ApkName));
                if (adbResult.Contains("Success"))
                {
                    return "0000";
                }
                else
                {
                    error = GetInstallAPKFailedError(adbResult);
                }
            }
            else if(error == "-99")
            {
                error = "DEFAULT";
            }

            return error;
        }

        /// <summary>
        /// Same flow as the overload above, with the APK path supplied by the caller instead of
        /// ApkHelper.FtpService_ApkName.
        /// </summary>
        public static string InstallApp(string serialNumber, string apkPath)
        {
            string device = GetAdbDevices(null);
            if (device == null || (!string.IsNullOrEmpty(device)
                && !device.ToLower().Contains(serialNumber.ToLower())))
            {
                return "0025"; //设备离线，重新插拔设备
            }

            AdbHelper.Wakeupscreen(serialNumber);
            string adbResult = cmdAdb(string.Format(shell_installapp, serialNumber, apkPath));
            if (string.IsNullOrEmpty(adbResult))
            {
                return "DEFAULT"; // default error
            }

            if (adbResult.Contains("Success"))
            {
                return "0000"; // success
            }

            string error = GetInstallAPKFailedError(adbResult);

            if (error != "INSTALL_FAILED_USER_RESTRICTED" && error != "-99")
            {
                adbResult = cmdAdb(string.Format(shell_installapp_sdcard, serialNumber, apkPath));
                if (adbResult.Contains("Success"))
                {
                    return "0000";
                }
                else
                {
                    error = GetInstallAPKFailedError(adbResult);
                }
            }
            else if (error == "-99")
            {
                error = "DEFAULT";
            }

            return error;
        }

        /// <summary>
        /// Takes the text after the first "Failure", which must not be at position 0. It cuts that
        /// text at "ErrorCode" when it appears later, then strips line breaks and brackets, so
        /// "...\r\nFailure [INSTALL_FAILED_X]\r\n" gives "INSTALL_FAILED_X". An exception or an
        /// empty result gives "DEFAULT".
        /// </summary>
        private static string GetInstallAPKFailedError(string installResult)
        {
            string result = "";
            string keyStr = "Failure";
            int index = installResult.IndexOf(keyStr);

            if (index > 0)
            {
                try
                {
                    int tmpIndex = index + keyStr.Length;
                    result = installResult.Substring(tmpIndex, installResult.Length - tmpIndex);
                    if (result.Contains("ErrorCode"))
                    {
                        int i = result.IndexOf("ErrorCode");
                        if(i > 0)
                        {
                            result = result.Substring(0, i);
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
        /// UnInstall APP
        /// </summary>
        /// <param name="serialNumber">serialNumber</param>
        /// <returns>状态结果</returns>
        public static bool UnInstallApp(string serialNumber)
        {
            // A missing adb.exe gives empty output and therefore false.
            string adbResult = cmdAdb(string.Format(shell_uninstallapp, serialNumber, ApkHelper.Manifest_PageName));
            if (string.IsNullOrEmpty(adbResult))
            {
                return false;
            }
            if (adbResult.Contains("Success"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查询工具自身APK包，并获取数据
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static string WaitCheckAndroidAPKs(string serialNumber)
        {
            string adbFullName = getadbPath();
            if (string.IsNullOrEmpty(adbFullName))
            {
                return "0001";
            }
            // Returns the raw pm list text, or "0001" when adb.exe is missing; an empty string
            // means adb printed nothing or failed to start.
            return startcmd(adbFullName, string.Format(shell_packages, serialNumber));
        }

        /// <summary>
        /// Check the connection service is assiociated
        /// </summary>
        /// <param name="serialNumber">serialNumber</param>
        /// <returns>是否在运行</returns>
        public static bool checkiMobieConnectionServices(string serialNumber)
        {
            string adbFullName = getadbPath();

            if (!string.IsNullOrEmpty(adbFullName))
            {
                string result = startcmd(adbFullName, string.Format(shell_services, serialNumber));
                if (!string.IsNullOrEmpty(result))
                {
                    List<string> list = new List<string>();
                    // Keeps the trimmed lines of the services dump that begin with packageName and
                    // reports true if any contains ApkHelper.PackageName as a substring.
                    string[] reArray = result.Split(new string[] { "\r\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (reArray != null && reArray.Length != 0)
                    {
                        foreach (var item in reArray)
                        {
                            string temp = item.Trim();
                            if (temp.StartsWith("packageName"))
                            {
                                list.Add(temp);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(list.Find(s => s.Contains(ApkHelper.PackageName))))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool stopApp(string serialNumber)
        {
            // Success here means adb printed nothing; any output is read as failure.
            string result = startcmd(getadbPath(), string.Format(AdbCode.Shell_StopApp, serialNumber, ApkHelper.Manifest_PageName), 20000);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }

        public static bool stopApp(string serialNumber, string packageName)
        {
            string result = startcmd(getadbPath(), string.Format(AdbCode.Shell_StopApp, serialNumber, packageName), 20000);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }

        public static bool startApp(string serialNumber)
        {
            // Any output without "Error" counts as started, including empty output.
            string result = startcmd(getadbPath(), string.Format(
            AdbCode.Shell_Startapp, serialNumber, ApkHelper.Manifest_PageName, ApkHelper.Launchable_ActivityName, service_port), 20000);
            if(!result.Contains("Error"))
            {
                return true;
            }
            return false;
        }
        public static bool startApp(string serialNumber, string packageName, string launcherActivity)
        {
            string result = startcmd(getadbPath(), string.Format(
            AdbCode.Shell_Startapp, serialNumber, packageName, launcherActivity, service_port), 20000);
            if (!result.Contains("Error"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 执行ADB命令
        /// </summary>
        /// <param name="cmd">指定命令</param>
        /// <returns>执行反馈</returns>
        private static string cmdAdb(string cmd)
        {
            // A missing adb.exe gives "", the same as a command that printed nothing, so callers
            // cannot tell the two apart.
            string adbFullName = getadbPath();
            if (!string.IsNullOrEmpty(adbFullName))
            {
                return startcmd(adbFullName, cmd);
            }
            return "";
        }

        /// <summary>
        /// Both streams are read while adb runs. Standard output is returned, followed by standard
        /// error when withError is set. A run still going after milliseconds (-1: no limit) is ended
        /// and gives what it printed until then.
        /// </summary>
        private static string startcmd(string fullPath, string argument, bool withError = false, int milliseconds = -1)
        {
            string text = "";
            try
            {
                Process process = new Process
                {
                    StartInfo = { FileName = fullPath, Arguments = argument, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true, RedirectStandardOutput = true, CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden, WorkingDirectory = AaptHelper.GetStartupPath() }
                };
                process.Start();
                process.StandardInput.AutoFlush = true;
                // Both reads start before the wait, so adb cannot stall on a full output or error
                // pipe while this process waits for it to exit.
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(milliseconds))
                {
                    process.Kill();
                }
                text = output.Result + (withError ? error.Result : "");
                process.Close();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Start adb Exception:" + ex.Message);
            }
            return text;
        }

        private static string startcmd(string fullPath, string argument, int milliseconds)
        {
            string text = "";
            try
            {
                Process process = new Process
                {
                    StartInfo = { FileName = fullPath, Arguments = argument, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true, RedirectStandardOutput = true, CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden, WorkingDirectory = AaptHelper.GetStartupPath() }
                };
                process.Start();
                process.StandardInput.AutoFlush = true;
                // Standard output is read to the end before standard error; only the output is
                // returned and the error text is discarded.
                text = process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                process.Close();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Start adb Exception:" + ex.Message);
            }
            return text;
        }

        /// <summary>
        /// Returns "" when the startup folder is unknown or adb.exe is not in it; most callers test
        /// for empty before running adb.
        /// </summary>
        private static string getadbPath()
        {
            string adbFullName = "";

            string StartupPath = GetStartupPath();
            if (!string.IsNullOrEmpty(StartupPath))
            {
                adbFullName = Path.Combine(StartupPath, "adb.exe");
                if (!File.Exists(adbFullName))
                {
                    adbFullName = "";
                }
            }

            return adbFullName;
        }

        private static string GetStartupPath()
        {
            string result = "";
            try
            {
                // Reads the Windows Forms startup folder. An exception is traced and leaves the
                // result empty, so getadbPath reports adb.exe as missing.
                result = System.Windows.Forms.Application.StartupPath;    
            }
            catch (Exception ex)
            {
                Trace.TraceError("Get Software Startup Path Is Error. \r\n Exception:" + ex.Message);
            }
            return result;
        }
    }
}
