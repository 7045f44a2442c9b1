/*
 * Runs adb.exe from the application's startup folder as a hidden child process and reads its text
 * output to answer questions about connected phones and the companion app. Every command goes
 * through getadbPath and startcmd, and when adb.exe is absent most methods return null, "",
 * "0001", -1 or false instead of throwing. Device discovery runs the devices command and parses
 * each line through createDevices and createDevice into AdbConnectDeviceModel entries; if nothing
 * usable comes back, it restarts the adb server once and asks again. App management fills the
 * shell_* and AdbCode templates with the serial number and the package names held by ApkHelper. It
 * then judges the result by substrings such as "Success", "Failure" or "Error" in the output. The
 * only mutable shared state is the wait timeout that GetAdbDevices uses for serial-number queries.
 */
using calriVio.AndroidCore.Android.ApkTool;
using calriVio.AndroidCore.Android.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace calriVio.AndroidCore.Android.AdbTool
{
    public static class AdbHelper
    {
        static string errorCode = "";

        /// <summary>
        /// Passed as the fourth format argument to AdbCode.Shell_Startapp by both startApp
        /// overloads.
        /// </summary>
        private const int service_port = 53518;
        private const string find_device = "devices";
        /// <summary>
        /// Each line of this command's output has the form "package:&lt;name&gt;", which
        /// CheckIfAppInstalled matches exactly.
        /// </summary>
        private const string shell_packages = "-s {0} shell pm list packages";
        private const string shell_package = "-s {0} shell pm path {0}";
        private const string shell_package_info = "-s {0} shell dumpsys package {1}";
        private const string shell_services = "-s {0} shell dumpsys activity services";
        private const string shell_process = "-s {0} shell dumpsys activity processes";
        private const string shell_activities = "-s {0} shell dumpsys activtiy activities";
        /// <summary>
        /// The pipe reaches adb as part of the argument text, because startcmd starts adb.exe
        /// directly without a Windows shell.
        /// </summary>
        private const string shell_focusApk = "-s {0} shell dumpsys activity | grep mFocusedActivity";
        private const string shell_deviceInfo = "-s {0} shell dumpsys package";
        /// <summary>
        /// The -r flag reinstalls over an existing copy; InstallApp tries this form first.
        /// </summary>
        private const string shell_installapp = "-s {0} install -r {1}";
        /// <summary>
        /// The -s flag asks for installation to the SD card; InstallApp uses it only as a retry
        /// after a failure that is not INSTALL_FAILED_USER_RESTRICTED.
        /// </summary>
        private const string shell_installapp_sdcard = "-s {0} install -s {1}";
        private const string shell_uninstallapp = "-s {0} uninstall {1}";
        private const string shell_rmapk = "-s {0} shell rm system/app/{1}/{2}";
        /// <summary>
        /// The {1} path is a location on the phone, so the image is written there and not on the
        /// PC.
        /// </summary>
        private const string shell_screenShot = "-s {0} shell screencap {1}";
        private const string shell_getApkInfo = "-s {0} shell dumpsys package {1}";
        /// <summary>
        /// Sent by Wakeupscreen only when GetDisplayPowerState reports 1.
        /// </summary>
        private const string shell_keyevent = "-s {0} shell input keyevent 26";
        private const string shell_ps = "-s {0} shell ps";
        /// <summary>
        /// pidof prints nothing when no process matches, so CheckAPKIsRunning treats any output as
        /// a running app.
        /// </summary>
        private const string shell_pidof = "-s {0} shell pidof {1}";
        /// <summary>
        /// GetDisplayPowerState searches this output for a "Display Power" entry.
        /// </summary>
        private const string shell_power = "-s {0} shell dumpsys power";

        /// <summary>
        /// 查找adb是否有Android设备信息
        /// </summary>
        /// <returns></returns>
        public static string GetAdbDevices(string serialNumber = null)
        {
            // A missing adb.exe gives null, which getConnectDevices and InstallApp treat as having
            // no result at all.
            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath))
            {
                return null;
            }

            string result = "";
            if (!string.IsNullOrEmpty(serialNumber))
            {
                // With a serial number, adb first blocks in wait-for-device until that phone
                // appears and then lists devices, so the call does not return while the phone is
                // absent.
                result =startcmd(adbPath, string.Format("-s {0} wait-for-device {1}", serialNumber, find_device), WaitDeviceTime);
                // The wait value goes back to 4000 after every serial-number query, so a caller
                // that raises WaitDeviceTime affects only the next such call.
                WaitDeviceTime = 4000;
            }
            else
            { 
                 // Without a serial number, a plain device listing is run.
                 result=startcmd(adbPath, find_device, 20000);

            }
            return result;
        }

        /// <summary>
        /// Returns the parsed device list and retries once after an adb server restart. errorCode
        /// is cleared on entry and is left holding either the raw adb output or a KillAdbPort code
        /// when no device can be produced. Null means adb.exe is missing, the output was empty, or
        /// a port problem could not be resolved.
        /// </summary>
        public static List<AdbConnectDeviceModel> getConnectDevices(string VPID, string serialNumber, ref string errorCode)
        {
            errorCode = "";

            ADBUsbTool adbUsbTool = new ADBUsbTool();
            adbUsbTool.CheckADBVenderRecord(VPID);
            


            string adbResult = GetAdbDevices(serialNumber);
            if (string.IsNullOrEmpty(adbResult))
            {
                return null;
            }

            // When the server reports that it did not ack, KillAdbPort gives a status code. Only
            // "0000" leads to a server restart and a second listing, and that listing is returned
            // without the empty-list retry further down.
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
                else
                {
                    // "0001" means adb.exe is missing or the bind message held no "tcp", and it is
                    // not reported through errorCode; any other code is.
                    if (adbResult != "0001")
                    {
                        errorCode = adbResult;
                    }
                    return null;

                }
            }
            List<AdbConnectDeviceModel> _list = createDevices(adbResult);
            // A parse with no entries, for example output holding only the header line, triggers
            // one kill/start cycle of the server and a fresh listing.
            if (_list == null || _list.Count == 0)
            {
                KillAdbServer();
                StartAdbServer();

                adbResult = GetAdbDevices(serialNumber);

                _list = createDevices(adbResult);
            }

            if (_list == null || _list.Count == 0)
            {
                // On final failure errorCode holds the last raw adb output, which may be an empty
                // string.
                errorCode = adbResult;
            }

            return _list;

        }

        /// <summary>
        /// Runs adb as a foreground server to capture its bind error text. It returns "0001" when
        /// adb.exe is missing or the text mentions no tcp; otherwise it returns whatever
        /// KillPort.FindADBPortProcess gives for the extracted port.
        /// </summary>
        private static string KillAdbPort()
        {

            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath))
            {
                return "0001";
            }
            // The bind error comes on standard error. With the port free, the server keeps
            // running and is ended after 3 s.
            string result = startcmd(adbPath, "nodaemon server", true, 3000);
            if (!string.IsNullOrEmpty(result) && result.Contains("tcp"))
            {
                // Strips the bind-error prefix, the closing quote with its line break, and the
                // "Output:[...]" wrapper so only the port text remains; for example "cannot bind
                // 'tcp:1234'\r\n" becomes "1234".
                result = result.Replace("cannot bind 'tcp:", "").Replace("'\r\n", "").Replace("Output:[", "").Replace("]", "");
                KillPort killPort = new KillPort();
                return killPort.FindADBPortProcess(result);
            }
            else
            {
                return "0001";
            }

        }


        /// <summary>
        /// 根据查找返回的情况，创建设备集合
        /// </summary>
        /// <param name="adbResult"></param>
        /// <returns></returns>
        static List<AdbConnectDeviceModel> createDevices(string adbResult)
        {
            // Empty output gives null; otherwise the result is a list, which may be empty when no
            // line holds a recognised status.
            if (string.IsNullOrEmpty(adbResult))
            {
                return null;
            }

            // Lines are split on "\r\n" and blank ones are dropped.
            string[] reslist = adbResult.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (reslist.Length == 0)
            {
                return null;
            }


            List<AdbConnectDeviceModel> connectDevices = new List<AdbConnectDeviceModel>();
            for (int i = 0; i < reslist.Length; i++)
            {
                if (!string.IsNullOrEmpty(reslist[i]))
                {
                    string realed = reslist[i].Trim().ToLower();
                    // The header line is skipped even though it contains the word "device".
                    if (!realed.Contains("list of devices attached"))
                    {
                        if (realed.Contains("device") || realed.Contains("unauthorized") || realed.Contains("offline") || realed.Contains("unknow"))
                        {
                            //以\t分割出三组东西，第一组：序列号，第二组：连接方式，第三组：连接状态
                            string[] tmopCell = reslist[i].Split(new string[] { "\t", " " }, StringSplitOptions.RemoveEmptyEntries);
                            // The status is the first token that exactly equals one of the four
                            // status words, and the serial is the token just before it.
                            if (tmopCell != null && tmopCell.Length > 0)
                            {
                                int staIndex = 0;
                                for (int z = 0; z < tmopCell.Count(); z++)
                                {
                                    string findString = tmopCell[z].Trim().ToLower();
                                    if (findString == "device" || findString == "unauthorized" || findString == "offline" || findString == "unknow")
                                    {
                                        staIndex = z;
                                        break;
                                    }
                                }
                                // A staIndex of 0 means either no status word was found or it came
                                // first with no serial before it, and such lines are skipped.
                                // Example: "ABC123\tunauthorized" splits into ["ABC123",
                                // "unauthorized"], staIndex is 1, and the entry gets serial
                                // "ABC123" with status Unauthorized.
                                if (staIndex > 0)
                                {
                                    string serialNumber = tmopCell[staIndex - 1];


                                    AdbConnectDeviceModel device = createDevice(tmopCell[staIndex], serialNumber);
                                    connectDevices.Add(device);
                                }
                            }
                        }
                    }
                }
            }
            return connectDevices;
        }

        public static void RestartListeningOnADB()
        {
            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath))
            {
                return;
            }
            // The output of the usb command is not examined.
            string result = startcmd(adbPath, "usb");
        }

        /// <summary>
        /// Maps the status word case-insensitively. Anything other than device, offline or
        /// unauthorized, including "unknow", becomes DeviceStatus.Unknow. The serial is trimmed.
        /// </summary>
        static AdbConnectDeviceModel createDevice(string singleDeviceStatus, string serNumber)
        {
            DeviceStatus devStatus;
            switch (singleDeviceStatus.ToLower())
            {
                case "device":
                    devStatus = DeviceStatus.Online;
                    break;
                case "offline":
                    devStatus = DeviceStatus.Offline;
                    break;

                case "unauthorized":
                    devStatus = DeviceStatus.Unauthorized;
                    break;
                default:
                    devStatus = DeviceStatus.Unknow;
                    break;
            }
            AdbConnectDeviceModel device = new AdbConnectDeviceModel
            {
                SerialNumber = serNumber.Trim(),
                Status = devStatus
            };

            return device;

        }

        /// <summary>
        /// 查找android设备上是否在前台操作该应用程序
        /// </summary>
        /// <param name="serialNumber"></param>
        public static bool CheckAPKIsRunning(string serialNumber)
        {
            //先查询该手机根据包名是否能查询到进程ID
            string pidof = cmdAdb(string.Format(shell_pidof, serialNumber, ApkHelper.Manifest_PageName));
            // Any non-empty pidof output counts as running. When adb.exe is missing, cmdAdb
            // returns "", so the check falls through to the ps query, which also returns "" and
            // gives false.
            if (!string.IsNullOrEmpty(pidof))
            {
                return true;
            }
            // Fallback used when pidof printed nothing: the process list is searched for the
            // package name instead.
            string resProcess = cmdAdb(string.Format(shell_ps, serialNumber));
            if (!string.IsNullOrEmpty(resProcess))
            {
                // If the output contains no "\r\r" separator, the whole text becomes one element,
                // and the search below still covers all of it.
                string[] processes = resProcess.Split(new string[] { "\r\r" }, StringSplitOptions.RemoveEmptyEntries);
                if (processes != null && processes.Length > 0)
                {

                    // This is a substring match, so any process line whose text contains
                    // Manifest_PageName counts.
                    string findString = processes.ToList().Find(r => r.Contains(ApkHelper.Manifest_PageName));
                    if (!string.IsNullOrEmpty(findString))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 在现在前台的Activity ，是本Overlay模块，则返回 true 
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool ChekeApkIsFrontDesk(string serialNumber)
        {
            // Returns true when the focused-activity text returned through grep mentions
            // Manifest_PageName. Empty output or a missing adb.exe gives false.
            bool isFrontDesk = false;
            string res = cmdAdb(string.Format(shell_focusApk, serialNumber));
            if (!string.IsNullOrEmpty(res))
            {
                string[] results = res.Split(new string[] { "\r\r" }, StringSplitOptions.RemoveEmptyEntries);
                if (results != null && results.Length > 0)
                {
                    string findResult = results.ToList().Find(r => r.Contains(ApkHelper.Manifest_PageName));
                    if (!string.IsNullOrEmpty(findResult))
                    {
                        isFrontDesk = true;
                    }
                }
            }

            return isFrontDesk;
        }

        /// <summary>
        /// 获取Android手机是否是处于点亮屏幕的可操作的状态
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static int GetDisplayPowerState(string serialNumber)
        {
            // The result is 1 when the display is OFF, 0 when it is ON, and -1 when adb.exe or the
            // serial is missing or no matching entry is found. Wakeupscreen acts only on 1.
            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath) || string.IsNullOrEmpty(serialNumber))
            {
                return -1;
            }
            int state = -1;
            string result = startcmd(adbPath, string.Format(shell_power, serialNumber));
            if (!string.IsNullOrEmpty(result))
            {
                string[] results = result.Split(new string[] { "\r\r" }, StringSplitOptions.RemoveEmptyEntries);
                if (results != null && results.Count() > 0)
                {
                    // Find returns the whole "\r\r"-separated piece containing "Display Power", so
                    // the EndsWith tests below look at the last characters of that piece.
                    string find = results.ToList().Find(a => a.Contains("Display Power"));
                    if (!string.IsNullOrEmpty(find))
                    {
                        // Example: a piece ending in "Display Power: state=OFF" gives 1.
                        if (find.EndsWith("OFF"))
                        {
                            state = 1;
                        }
                        else if (find.EndsWith("ON"))
                        {
                            state = 0;
                        }
                    }
                }
            }
            return state;
        }
        /// <summary>
        /// 关闭apd服务
        /// </summary>
        public static void KillAdbServer(string serialNumber = null)
        {
            // Does nothing when adb.exe is missing; the command's output is ignored.
            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath))
            {
                return;
            }

            // Without a serial number the no-serial form of the command is used; otherwise the
            // serial is formatted into AdbCode.Adb_KillServer.
            if (string.IsNullOrEmpty(serialNumber))
            {
                startcmd(adbPath, AdbCode.Adb_KillServerNoSerialNumber);
            }
            else
            {
                startcmd(adbPath, string.Format(AdbCode.Adb_KillServer, serialNumber));
            }
        }
        /// <summary>
        /// 启动ADB服务
        /// </summary>
        public static void StartAdbServer(string serialNumber = null)
        {
            // Mirrors KillAdbServer: it does nothing without adb.exe, picks the no-serial or
            // serial form of the command, and ignores the output.
            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath))
            {
                return;
            }
            if (string.IsNullOrEmpty(serialNumber))
            {
                startcmd(adbPath, AdbCode.Adb_StartServerNoSerialNumber);
            }
            else
            {
                startcmd(adbPath, string.Format(AdbCode.Adb_StartServer, serialNumber));
            }
        }
        /// <summary>
        /// 等待设备连接上计算机
        /// </summary>
        /// <param name="serialNumber"></param>
        public static bool WaitForDevice(string serialNumber)
        {
            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath))
            {
                return false;
            }
            // The wait-for-device output is overwritten; the call serves only to block until adb
            // sees the phone, after which the device list is read fresh.
            string result = startcmd(adbPath, string.Format(AdbCode.Adb_WaitForDevice, serialNumber));
            result = startcmd(adbPath, find_device);
            if (string.IsNullOrEmpty(result))
            {
                return false;
            }
            List<AdbConnectDeviceModel> devices = createDevices(result);
            if (devices != null && devices.Count > 0)
            {
                // The serial comparison ignores case, and the phone must be Online, so an offline
                // or unauthorized phone gives false.
                if (devices.Exists(d => d.SerialNumber.ToLower() == serialNumber.ToLower() && d.Status == DeviceStatus.Online))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 截屏
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="path">Android手机设备的截屏路径</param>
        /// <returns></returns>
        public static bool ScreenShot(string serialNumber,  string path)
        {
            // Success means screencap printed nothing to standard output. The image stays on the
            // phone at the given path.
            string adbPath = getadbPath();
            if (!string.IsNullOrEmpty(adbPath))
            {
                string result = startcmd(adbPath, string.Format(shell_screenShot, serialNumber,  path));
                if (result == "")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            return false;

        }
        /// <summary>
        /// 杀掉adb服务
        /// </summary>
        public static void KillAdbProcess()
        {
            try
            {
                // Selects processes whose name contains "adb", and kills only those whose main
                // module path ends with "adb.exe".
                var ps = Process.GetProcesses().Where(p => p.ProcessName.Contains("adb"));
                //杀掉所有进程
                if (ps != null && ps.Count() > 0)
                {
                    foreach (Process p in ps)
                    {
                        //判断是否为adb.exe
                        if (p.MainModule.FileName.EndsWith("adb.exe"))
                        {
                            //强制杀掉进程
                            p.Kill();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static void KillTaskProcess(string processName)
        {
            try
            {
                // Double quotes are removed from the name so it stays inside one quoted argument,
                // and null becomes an empty name. /f forces the kill, /t includes child processes,
                // and /im selects by image name.
                string cmdString = string.Format("/f /t /im \"{0}\"", (processName ?? "").Replace("\"", ""));
                using (Process p = new Process())
                {
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.FileName = "taskkill.exe";
                    p.StartInfo.Arguments = cmdString;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.RedirectStandardInput = true;

                    p.StartInfo.RedirectStandardOutput = true;
                    p.Start();
                    // The handle is closed right after Start without waiting, so taskkill may
                    // still be running when the method returns.
                    p.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取Android设备上APP相信息
        /// </summary>
        /// <param name="serialNumber"></param>
        public static void GetDeviceAPKInfo(string serialNumber)
        {
            string res = cmdAdb(string.Format(shell_getApkInfo, serialNumber, ApkHelper.Manifest_PageName));
        }

        /// <summary>
        /// 检测设备是否安装过APP  第一步先检测APK是否安装 ， 第 二步 检测AAPK的状态 例如 已运行 没有运行 更新 
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static string CheckIfAppInstalled(string serialNumber)
        {
            // When PackageName is empty, ApkHelper.CheckApkAvailable is called for FtpServiceAPK
            // before the name is used.
            if (string.IsNullOrEmpty(ApkHelper.PackageName))
            {
                ApkHelper.CheckApkAvailable(ApkEnum.FtpServiceAPK);
            }
            // Returns "0001" when adb.exe is missing or no package list was read, "0000" when the
            // package is not listed, "0003" when the bundled VersionName is higher, and "0002" for
            // every other installed case, including unreadable version data.
            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath))
            {
                return "0001";
            }
            string packageResult = startcmd(adbPath, string.Format(shell_packages, serialNumber));
            if (!string.IsNullOrEmpty(packageResult))
            {
                // Splitting on both '\r' and '\n' leaves one "package:<name>" element per package.
                string[] packages = packageResult.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (packages != null && packages.Length > 0)
                {
                    List<string> searchResult = packages.ToList();

                    string findName = "package:" + ApkHelper.PackageName;
                    //先检查是否有安装
                    string hostApkInstall = searchResult.Find(s => s == findName);
                    if (string.IsNullOrEmpty(hostApkInstall))
                    {
                        return "0000";//未安装
                    }
                    else
                    {
                        string apkInfo = startcmd(adbPath, string.Format(shell_package_info, serialNumber, ApkHelper.PackageName));
                        if (string.IsNullOrEmpty(apkInfo))
                        {
                            return "0002";
                        }
                        try
                        {
                            //在检查是否需要更新 （获取已安装的设备上的apk 的版本信息的VersionName String类型与Aar的VersionName的比较 
                            string apkversionName = GetAPKVersionName(apkInfo);
                            if (!string.IsNullOrEmpty(apkversionName) && !string.IsNullOrEmpty(ApkHelper.VersionName))
                            {
                                // System.Version needs two to four numeric parts, so a name such
                                // as "3" or "1.2-beta" throws, and the catch below answers "0002".
                                Version appAndroidVersion = new Version(apkversionName);
                                // Example: installed "1.2.0" against bundled "1.10.0" compares 10
                                // > 2 numerically and gives "0003", where a plain string
                                // comparison would rank "1.2.0" higher.
                                if (new Version(ApkHelper.VersionName) > appAndroidVersion)
                                {
                                    return "0003";//需要更新
                                }
                                else
                                {
                                    return "0002";//安装了不需要更新
                                }
                            }
                            else
                            {
                                return "0002";
                            }
                        }
                        catch (Exception)
                        {
                            return "0002";
                        }
                    }
                }
                else
                {
                    return "0001";
                }
            }
            return "0001";
        }
        /// <summary>
        /// 分析已安装的Android设备上的APK的VersionName版本号
        /// </summary>
        /// <param name="apkData"></param>
        /// <returns></returns>
        static string GetAPKVersionName(string apkData)
        {
            string result = "";
            string packages = "Packages:";
            // A "Packages:" heading at position 0 is not accepted because the test is index > 0;
            // without a heading the result is "".
            int index = apkData.IndexOf(packages);
            if (index > 0)
            {
                int _index = index + packages.Length;
                string temp = apkData.Substring(_index, apkData.Length - _index);
                if (!string.IsNullOrEmpty(temp))
                {
                    // Only text after the first "Packages:" heading is searched, and the first
                    // line containing versionName wins; for example "    versionName=2.3.1" gives
                    // "2.3.1".
                    string[] vamPackage = temp.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (vamPackage != null && vamPackage.Count() > 0)
                    {
                        foreach (string vP in vamPackage)
                        {
                            if (vP.Contains("versionName"))
                            {
                                result = vP.Trim().Replace("versionName=", "");
                                break;
                            }
                        }
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 如果手机在锁屏状态中则 点亮屏幕
        /// </summary>
        /// <param name="serialNumber"></param>
        public static void Wakeupscreen(string serialNumber)
        {
            // Only state 1 (display OFF) sends the key event; 0 and -1 do nothing.
            if (GetDisplayPowerState(serialNumber) == 1)
            {
                cmdAdb(string.Format(shell_keyevent, serialNumber));
            }
        }

        /// <summary>
        /// 给指定设备安装apk
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static string InstallApp(string serialNumber)
        {
            // "0025" is returned when adb.exe is missing (null) or when a non-empty device listing
            // does not contain the serial, compared without case. An empty listing is not rejected
            // here.
            string adbResult = AdbHelper.GetAdbDevices();
            if (adbResult == null || !string.IsNullOrEmpty(adbResult) && !adbResult.ToLower().Contains(serialNumber.ToLower()))
            {
                return "0025";
            }


            Wakeupscreen(serialNumber);
            // A relative APK name resolves against the startup folder, because startcmd uses that
            // folder as the working directory.
            string result = cmdAdb(string.Format(shell_installapp, serialNumber, ApkHelper.FtpService_ApkName));
            if (string.IsNullOrEmpty(result))
            {
                // Empty install output is reported as "DEFAULT".
                return "DEFAULT";
            }
            if (result.Contains("Success"))
            {
                return "0000";
            }
            else
            {
                // error is the text after "Failure" with brackets and line breaks removed, or
                // "DEFAULT" when none can be extracted.
                string error = GetInstallAPKFailedError(result);
                //安装失败，USER RESTRICTED 必须激活该选项
                if (error != "INSTALL_FAILED_USER_RESTRICTED" && error != "-99")
                {
                    // Every other failure gets one retry with the -s form, and the retry's failure
                    // text replaces the first one.
                    result = cmdAdb(string.Format(shell_installapp_sdcard, serialNumber, ApkHelper.FtpService_ApkName));
                    if (result.Contains("Success"))
                    {
                        return "0000";
                    }
                    error = GetInstallAPKFailedError(result);

                }
                else if (error == "-99")
                {
                    // Example: "Failure [-99]" is reduced to "-99" by GetInstallAPKFailedError and
                    // reported here as "DEFAULT" without a retry.
                    error = "DEFAULT";

                }

                return error;
            }
        }

        /// <summary>
        /// Same flow and return codes as the other overload, but installs the given apkPath; a
        /// relative path resolves against the startup folder.
        /// </summary>
        public static string InstallApp(string serialNumber, string apkPath)
        {
            string adbResult = AdbHelper.GetAdbDevices();
            if (adbResult == null || !string.IsNullOrEmpty(adbResult) && !adbResult.ToLower().Contains(serialNumber.ToLower()))
            {
                return "0025";
            }


            Wakeupscreen(serialNumber);
            string result = cmdAdb(string.Format(shell_installapp, serialNumber, apkPath));
            if (string.IsNullOrEmpty(result))
            {
                return "DEFAULT";
            }
            if (result.Contains("Success"))
            {
                return "0000";
            }
            else
            {
                string error = GetInstallAPKFailedError(result);
                //安装失败，USER RESTRICTED 必须激活该选项
                if (error != "INSTALL_FAILED_USER_RESTRICTED" && error != "-99")
                {
                    result = cmdAdb(string.Format(shell_installapp_sdcard, serialNumber, apkPath));
                    if (result.Contains("Success"))
                    {
                        return "0000";
                    }
                    error = GetInstallAPKFailedError(result);

                }
                else if (error == "-99")
                {
                    error = "DEFAULT";

                }

                return error;
            }
        }
        /// <summary>
        /// Example: "Failure [INSTALL_FAILED_VERSION_DOWNGRADE]\r\n" keeps the text after
        /// "Failure", drops brackets and line breaks, and trims to
        /// "INSTALL_FAILED_VERSION_DOWNGRADE".
        /// </summary>
        static string GetInstallAPKFailedError(string installResult)
        {
            string result = "";
            string pacStuck = "Failure";
            int index = installResult.IndexOf(pacStuck);
            // Requires "Failure" after position 0, so output that begins with it falls through to
            // "DEFAULT".
            if (index > 0)
            {
                try
                {
                    int _index = index + pacStuck.Length;
                    result = installResult.Substring(_index, installResult.Length - _index);

                    if (result.Contains("ErrorCode"))
                    {
                        int SubIndex = result.IndexOf("ErrorCode");
                        // Text from "ErrorCode" onward is cut off, unless "ErrorCode" opens the
                        // remaining text.
                        if (SubIndex > 0)
                        {
                            result = result.Substring(0, SubIndex);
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
        /// Uniinstall the host apk file
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool UnInstallApp(string serialNumber)
        {
            // True only when the output contains "Success"; a missing adb.exe gives "" and
            // therefore false.
            string result = AdbHelper.cmdAdb(string.Format(shell_uninstallapp, serialNumber, ApkHelper.Manifest_PageName));
            if (string.IsNullOrEmpty(result))
            {
                return false;
            }
            if (result.Contains("Success"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 都去ADB中所有的包，设备中每一个含有的包都会在输出字符串的一行并已“package:”开头
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static string WaitCheckAndroidAPKs(string serialNumber)
        {
            // Returns the raw package listing, or "0001" when adb.exe is missing, so callers must
            // tell that code apart from real output.
            string adbPath = getadbPath();
            if (string.IsNullOrEmpty(adbPath))
            {
                return "0001";
            }
            return startcmd(adbPath, string.Format(shell_packages, serialNumber));
        }

        /// <summary>
        /// 检测设备上是否安装并启动服务  
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool checkiMobieConnectionServices(string serialNumber)
        {
            string adbPath = getadbPath();
            if (!string.IsNullOrEmpty(adbPath))
            {
                string result = startcmd(adbPath, string.Format(shell_services, serialNumber));
                if (!string.IsNullOrEmpty(result))
                {

                    List<string> searchResult = new List<string>();
                    // The services dump is split on "\r\r\n", and only trimmed pieces that start
                    // with "packageName" are kept.
                    string[] packages = result.Split(new string[] { "\r\r\n" }, StringSplitOptions.RemoveEmptyEntries);


                    if (packages != null && packages.Length > 0)
                    {
                        foreach (string pacg in packages)
                        {
                            string searchCell = pacg.Trim();
                            if (searchCell.StartsWith("packageName"))
                            {
                                searchResult.Add(searchCell);
                            }
                        }
                    }


                    // True when any kept piece contains ApkHelper.PackageName as a substring.
                    if (!string.IsNullOrEmpty(searchResult.Find(s => s.Contains(ApkHelper.PackageName))))
                    {
                        return true;
                    }


                }
            }
            return false;

        }
        /// <summary>
        /// 停止Android中Service服务
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool stopApp(string serialNumber)
        {
            
                // Success is read as empty standard output from AdbCode.Shell_StopApp, filled with
                // the serial and Manifest_PageName.
                if (string.IsNullOrEmpty(startcmd(getadbPath(), string.Format(AdbCode.Shell_StopApp, serialNumber, ApkHelper.Manifest_PageName), 20000)))
                {
                    return true;
                }


         
            return false;
        }
        /// <summary>
        /// 停止Android中Service服务
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool stopApp(string serialNumber, string packageName)
        {

            // Same empty-output test as the other overload, for an explicitly named package.
            if (string.IsNullOrEmpty(startcmd(getadbPath(), string.Format(AdbCode.Shell_StopApp, serialNumber, packageName), 20000)))
            {
                return true;
            }



            return false;
        }

        /// <summary>
        /// 启动 Android服务
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool startApp(string serialNumber)
        {
            // The template is filled with the serial, Manifest_PageName, Launchable_ActivityName
            // and service_port. The call succeeds unless the output contains "Error", and that
            // match is case-sensitive.
            string result = startcmd(getadbPath(), string.Format(AdbCode.Shell_Startapp, serialNumber, ApkHelper.Manifest_PageName, ApkHelper.Launchable_ActivityName, service_port), 20000);
            if (!result.Contains("Error"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 启动 Android服务
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool startApp(string serialNumber,string packageName,string launcherActivity)
        {
            // Same "Error" test as the other overload, with the package and launcher activity
            // supplied by the caller.
            string result = startcmd(getadbPath(), string.Format(AdbCode.Shell_Startapp, serialNumber, packageName, launcherActivity, service_port), 20000);
            if (!result.Contains("Error"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Read only by GetAdbDevices for serial-number queries, which sets it back to 4000 after
        /// each use.
        /// </summary>
        public static int WaitDeviceTime {
            get {
                return _waitDeviceTime;
            }

            set {
                _waitDeviceTime = value;
            }
        }

        /// <summary>
        /// Returns "" when adb.exe is missing, so callers handle that case like empty output.
        /// </summary>
        static string cmdAdb(string cmd)
        {
            string adbPath = getadbPath();
            if (!string.IsNullOrEmpty(adbPath))
            {
                return startcmd(adbPath, cmd);
            }
            return "";
        }

        /// <summary>
        /// The serial is formatted into {0} of cmd before adb runs.
        /// </summary>
        static string cmdAdb(string cmd, string serialNumber)
        {
            string adbPath = getadbPath();
            if (!string.IsNullOrEmpty(adbPath))
            {
                return startcmd(adbPath, string.Format(cmd, serialNumber));
            }
            return "";
        }

        static string cmdAdb(string cmd, string serialNumber, int milliseconds)
        {
            string adbPath = getadbPath();
            if (!string.IsNullOrEmpty(adbPath))
            {
                return startcmd(adbPath, string.Format(cmd, serialNumber), milliseconds);
            }
            return "";
        }

        /// <summary>
        /// Both streams are read while adb runs. Standard output is returned, followed by standard
        /// error when withError is set. A run still going after milliseconds (-1: no limit) is ended
        /// and gives what it printed until then. Any exception leaves the result at "".
        /// </summary>
        static string startcmd(string fullPath, string argument, bool withError = false, int milliseconds = -1)
        {

            string successResult = "";

            try
            {
                Process p = new Process
                {
                    StartInfo = {
                        FileName = fullPath,
                        Arguments = argument,
                        UseShellExecute = false,
                        RedirectStandardInput = true,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        WorkingDirectory = AaptHelper.GetStartupPath()
                    }
                };
                p.Start();
                p.StandardInput.AutoFlush = true;
                var failTask = p.StandardError.ReadToEndAsync();
                var successTask = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(milliseconds))
                {
                    p.Kill();
                }
                successResult = successTask.Result + (withError ? failTask.Result : "");
                p.Close();
            }
            catch (Exception)
            {

            }
            return successResult;
        }
        /// <summary>
        /// Also reads standard error, alongside standard output, but discards it; the return value
        /// is standard output alone.
        /// </summary>
        static string startcmd(string fullPath, string argument, int milliseconds)
        {

            string successResult = "";
            try
            {
                Process p = new Process
                {
                    StartInfo = {
                        FileName = fullPath,
                        Arguments = argument,
                        UseShellExecute = false,
                        RedirectStandardInput = true,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true,
                        WindowStyle=ProcessWindowStyle.Hidden,
                        WorkingDirectory = AaptHelper.GetStartupPath()
                    }
                };
                p.Start();
                p.StandardInput.AutoFlush = true;

                var failTask = p.StandardError.ReadToEndAsync();
                successResult = p.StandardOutput.ReadToEnd();
                string fail = failTask.Result;


                p.WaitForExit();
                p.Close();
            }
            catch (Exception)
            {

            }
            return successResult;
        }
        /// <summary>
        /// Starts at 4000 and is reset to 4000 by GetAdbDevices after each serial-number query.
        /// </summary>
        static int _waitDeviceTime = 4000;

        /// <summary>
        /// adb.exe must sit in the folder given by CommonHelper.GetStartupPath. Otherwise the
        /// result is "", which most callers check before running anything.
        /// </summary>
        static string getadbPath()
        {
            string adbPath = "";
            string fileLocalPath = CommonHelper.GetStartupPath();
            if (!string.IsNullOrEmpty(fileLocalPath))
            {
                adbPath = Path.Combine(fileLocalPath, "adb.exe");
                if (!File.Exists(adbPath))
                {
                    adbPath = "";
                }
            }
            return adbPath;
        }
    }
}
