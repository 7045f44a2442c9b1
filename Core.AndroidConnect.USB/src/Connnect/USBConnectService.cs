/*
 * Drives a USB-attached Android phone from detection to a live connection by running adb commands
 * through cmd.exe. ConnectAdbDevice is the single entry point. It checks one brand's driver
 * through WMI, asks adb whether the serial is listed, installs the companion app if it is missing,
 * starts it, forwards two local ports and probes the app's HTTP endpoint. Only then does it build
 * an ARDeviceInfo and open the keep-alive socket. Each failure is raised through
 * DeviceConnectFailedEvent, whose boolean return decides whether the step runs again by recursion;
 * port numbers come from the shared DeviceConfig.port counter.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;

using Newtonsoft.Json;
using calriVio.Internet.NetworkToolkit;

using Project.AndroidData.Connect;
using Project.AndroidData.Connect.Enums;

using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Utility;
using calriVio.AndroidCore.Android.AndroidWebSocket;

using calriVio.DeviceInfrastructure.Enums;

using calriVio.Analysis.GoogleTracing;

using Core.AndroidConnect.USB.Brand;
using Core.AndroidConnect.USB.Info;
using Core.AndroidConnect.USB.Driver;
using Core.AndroidConnect.USB.UsbWatcher;
using System.Management;
using System.Text.RegularExpressions;

namespace Core.AndroidConnect.USB.Connnect
{
    /// <summary>
    /// Keeps no per-device state of its own; retry budget, forwarded addresses and the adb-reported
    /// serial all live on the AdbDevice passed in by reference.
    /// </summary>
    public class USBConnectService
    {
        /// <summary>
        /// The handler's return value is the retry decision: true asks the service to repeat the
        /// failing step, false stops it.
        /// </summary>
        public delegate bool DeviceConnectFailedHandler(AdbDevice adbDevice, DeviceConnectFailedEnum connectErrorType);
        public event DeviceConnectFailedHandler DeviceConnectFailedEvent;

        /// <summary>
        /// Raised only when the app package file is not found under the application base directory.
        /// </summary>
        public event Action<DeviceConnectFailedEnum> MonitorErrorEvent;

        /// <summary>
        /// Progress notice sent before a slow step: driver install, app install or app start.
        /// </summary>
        public event Action<ConnectMessageType, AdbDevice> DeviceConnectingMessageEvent;

        public event Action<ARDeviceInfo> DeviceConnectedEvent;
        public event Action<AdbDevice> DeviceDisconnectedEvent;

        /// <summary>
        /// Shared queue manager: ConnectStateActionHandler enqueues socket state changes here and
        /// wakes the consumer through EventWait.
        /// </summary>
        AdHttpConnectMsgQManager _msgQManager = AdHttpConnectMsgQManager.getInstence();

        BrandTool brandTool;
        /// <summary>
        /// Consulted before each retry so that a phone unplugged in the meantime is not retried.
        /// </summary>
        UsbWatcherService WatcherService;

        public USBConnectService(UsbWatcherService watcherService) 
        {
            brandTool = new BrandTool();
            WatcherService = watcherService;
        }

        #region /*#region ConnectAdbDevice(ref AdbDevice adbDevice)主要方法:连接USB Device*/
        /// <summary>
        /// 连接USB Device
        /// </summary>
        /// <param name="adbDevice"></param>
        public void ConnectAdbDevice(ref AdbDevice adbDevice)
        {
            // 验证华为真机驱动 
            if(brandTool.GetBrand(adbDevice.VID).Equals("huawei") || brandTool.GetBrand(adbDevice.VID).Equals("HUAWEI"))
            {
                // For this one brand a WMI scan must find an ADB or HDB interface before adb is
                // tried at all; GetBrand's result is compared in both casings.
                if(!ExistHuaweiAdb())
                {
                    // 驱动错误,点击确定等待重试。
                    if(DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.WINDOWS_DRIVER_INCOMPLETE) 
                    && adbDevice.retryCheckAdb > 0 && WatcherService.getDeviceConnect(adbDevice.SerialNumber))
                    {
                        // A retry needs the handler to agree, a budget above zero and the watcher
                        // still seeing the serial; with a budget of 3 that allows three more
                        // attempts, two seconds apart.
                        adbDevice.retryCheckAdb--;
                        Thread.Sleep(2000);
                        // The device is passed by ref, so the decremented budget and any serial
                        // rewritten by DeviceExist carry into the nested attempt.
                        ConnectAdbDevice(ref adbDevice);
                    }
                    // Return whether or not a retry ran, because a nested call has already carried
                    // out the rest of the flow.
                    return;
                }
            }

            //执行Adb服务
            var adbExist = DeviceExist(ref adbDevice);

            Trace.TraceInformation("Adb Device Exist ? " + adbExist);

            // DeviceExist returns true even for unauthorized or offline rows after raising their
            // events, so those devices still continue into the app checks.
            if (adbExist)//设备存在 连接
            {
                //判断App是否安装
                var exist = AppExist(adbDevice.SerialNumber);
                Trace.TraceInformation("App Exist ? " + exist);
                if (exist)//判断应用是否存在，如果存在则执行开启App操作
                {
                    //判断App是否运行
                    var isRunApp = RunApp(adbDevice);
                    Trace.TraceInformation("App Runing ? " + isRunApp);
                    if (isRunApp)//判断App运行是否正确
                    {
                        Trace.TraceInformation("Remove All Tcp Forward!");
                        // Each TcpForward call bumps the shared port counter first, so the two
                        // forwards get consecutive local ports; with the counter at 9000, HTTP
                        // gets 9001 and the socket 9002.
                        var phonePort = TcpForward(adbDevice.SerialNumber,DeviceConfig.phonePort);
                        Trace.TraceInformation("Http PORT " + phonePort);
                        var phoneSocketPort = TcpForward(adbDevice.SerialNumber, DeviceConfig.phoneSocket);
                        Trace.TraceInformation("Socket Keep Alive PORT " + phoneSocketPort);
                        // Both addresses point at loopback, because adb carries the traffic from
                        // these local ports to the phone's ports.
                        adbDevice.IP = string.Format("127.0.0.1:{0}", phonePort);
                        adbDevice.SocketIP = string.Format("127.0.0.1:{0}", phoneSocketPort);

                        //检测 http://127.0.0.1:phonePort/deviceinfo
                        var webRequest = WebRequest.Create(string.Format("http://{0}/deviceinfo", adbDevice.IP));
                        webRequest.Method = "GET";
                        var webResponse = webRequest.GetResponse() as HttpWebResponse;

                        // Only an OK answer from /deviceinfo counts as a running app; any other
                        // status is reported without a retry, whatever the handler returns.
                        if (webResponse.StatusCode == HttpStatusCode.OK)
                        {
                            //创建devices 信息,并new websolket 连接
                            ARDeviceInfo deviceInfo = new ARDeviceInfo();
                            deviceInfo.SerialNumber = adbDevice.SerialNumber;
                            deviceInfo.ConnectType = DeviceConnectEnum.USB;
                            deviceInfo.DeviceName = adbDevice.Brand;
                            deviceInfo.VPID = adbDevice.VID + "&" + adbDevice.PID;
                            deviceInfo.IPAddressPort = adbDevice.IP;

                            //设置serviceid
                            deviceInfo.ServiceId = adbDevice.SerialNumber;

                            // Makes a second HTTP call for full details; on failure it still
                            // returns the same object with empty detail fields.
                            deviceInfo = CreateARDeviceInfo(deviceInfo, DeviceConnectEnum.USB);

                            Trace.TraceInformation("Start Device Web Socket");
                            // The socket manager and its state subscription are created together,
                            // so the handler is attached exactly once per manager.
                            var connectWebSocket = deviceInfo.soketManager as AdWebSocketManager;
                            if (connectWebSocket == null)
                            {
                                deviceInfo.soketManager = new AdWebSocketManager();
                                connectWebSocket = deviceInfo.soketManager as AdWebSocketManager;
                                connectWebSocket.ConnectStateAction += ConnectStateActionHandler;
                            }

                            //存在的app 端口和一般的端口可能会存在冲突。
                            connectWebSocket.AddWebSocket(adbDevice.SocketIP, deviceInfo);

                            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AndroidADBWifiCount, "Matched Connection", "", null, false);

                            //出发设备链接成功事件
                            if (DeviceConnectedEvent != null)
                            {
                                // Raised only after the keep-alive socket has been registered, so
                                // listeners receive a device whose socket manager is already set.
                                DeviceConnectedEvent(deviceInfo);
                            }
                            //重置重试次数
                            adbDevice.retryCheckAdb = 3;
                        }
                        else
                        {
                            Trace.TraceError("App started and forward port,but check http connect failed!");
                            // The handler's answer is ignored here, so this failure ends the
                            // attempt.
                            DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.APP_STARTED_NO_RESPONSE);
                        }
                    }
                    else
                    {
                        DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.APP_STARTED_NO_RESPONSE);
                    }
                }
                else//不存在则执行安装App操作
                {
                    // InstallApp also returns false without raising this event's usual message
                    // when the package file is missing; it raises MonitorErrorEvent instead.
                    var installResult = InstallApp(adbDevice);
                    Trace.TraceInformation("App Install Result ? " + installResult);
                    if (installResult)
                    {
                        // After a successful install the whole flow restarts, so the existence
                        // check, start and port forwarding run on the new install.
                        ConnectAdbDevice(ref adbDevice);
                    }
                    else
                    {
                        DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.INSTALL_APP_FAILED);
                    }
                }
            }
            else//设备不存在，执行安装驱动操作
            {
                //判断是否存在驱动
                DriverService driver = new DriverService();
                // The adb listing did not contain the serial, so the cause is taken to be either a
                // missing driver or adb not yet seeing the phone.
                var existDriver = driver.Check();
                Trace.TraceInformation("Adb Device Driver Exist ? " + existDriver);
                if (!existDriver)
                {
                    //安装驱动

                    //触发安装驱动消息
                    try
                    {
                        // Wrapped so that a failing or absent listener cannot block the driver
                        // install that follows.
                        DeviceConnectingMessageEvent(ConnectMessageType.InstallADBDriver, adbDevice);
                    }
                    catch { }
                    // The method ends after the install; nothing here re-enters the connection
                    // flow.
                    driver.InstallDriver();
                }
                else//存在，等待adb启动
                {
                    // Vendor IDs absent from the brand table end the attempt silently, with no
                    // failure event.
                    if (string.IsNullOrEmpty(brandTool.GetBrand(adbDevice.VID)))
                    {
                        //如果没有驱动,直接安装驱动之类的是没有用的
                        return;
                    }
                    // Same retry rule as the driver check above: handler approval, remaining
                    // budget and the device still plugged in.
                    if (DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.DRIVER_INSTALLED_NO_ADB) 
                    && adbDevice.retryCheckAdb > 0 && WatcherService.getDeviceConnect(adbDevice.SerialNumber))
                    {
                        adbDevice.retryCheckAdb--;
                        Thread.Sleep(2000);
                        ConnectAdbDevice(ref adbDevice);
                    }
                }
            }
        }

        /// <summary>
        /// Turns each socket state change into a queue item; callers of this handler are the socket
        /// managers created in ConnectAdbDevice.
        /// </summary>
        private void ConnectStateActionHandler(ARDeviceInfo track, AdWifiConnStatusCode statusCode, DeviceConnectEnum connectEnumType, object par) {

            //添加消息队列处理
            AdConnectMessageQueueStack adConnMsgQueueStackIns = new AdConnectMessageQueueStack();
            adConnMsgQueueStackIns.DeviceInfo = track;
            adConnMsgQueueStackIns.ConnectEnumType = connectEnumType;
            adConnMsgQueueStackIns.StatusCode = statusCode;
            adConnMsgQueueStackIns.Parameter = par;

            // The lock is shared with every producer, so the empty check and the enqueue happen as
            // one step.
            lock (_msgQManager.EnQueueMsgLock)
            {
                //消息入队
                if (_msgQManager.ConnectMsgMQ.Count == 0)
                {
                    _msgQManager.ConnectMsgMQ.Enqueue(adConnMsgQueueStackIns);
                    // The consumer is signalled only when an item lands in an empty queue, so it
                    // must drain every queued item on each wake.
                    _msgQManager.EventWait.Set();
                }
                else
                {
                    _msgQManager.ConnectMsgMQ.Enqueue(adConnMsgQueueStackIns);
                }
            }
        }

        #endregion

        #region  区域 (连接APP端口。)

        /// <summary>
        /// UI初始化读取 手机设备DeviceBaseInfo 信息完善对应的DeviceInfo 信息。
        /// </summary>
        /// <param name="deviceInfo"></param>
        public ARDeviceInfo CreateARDeviceInfo(ARDeviceInfo deviceInfo, DeviceConnectEnum connectEnumType)
        {
            // Both stay null if the request or parsing fails, and that null is what gets stored on
            // deviceInfo below.
            DeviceBaseInfo deviceBaseInfo = null;
            List<StorageModel> storageList = null;

            try
            {
                HttpReqNetClientExtend httpReqExt = new HttpReqNetClientExtend();

                string requestDeviceInfoUrl = string.Format(AdHttpRequestURLManager.getInstance().requestDeviceInfoURL,
                    deviceInfo.IPAddressPort);
                string devInfoResponse = httpReqExt.RequestHttpData(requestDeviceInfoUrl, 10000, "GET", "");

                AdHttpRequestDeviceInfoTrack reqDeviceInfo = JsonConvert.DeserializeObject<AdHttpRequestDeviceInfoTrack>(devInfoResponse);

                if (reqDeviceInfo != null)
                {
                    deviceBaseInfo = new DeviceBaseInfo();
                    //判断下数据类型，否则出现转换异常
                    deviceBaseInfo.androidVersion = reqDeviceInfo.androidVersion; //"Android 4.2.2";
                    deviceBaseInfo.appStore = reqDeviceInfo.appStore; //"420.4";
                    deviceBaseInfo.deviceBrand = reqDeviceInfo.deviceBrand;//"Samsung";
                    deviceBaseInfo.deviceModel = reqDeviceInfo.deviceModel;//"GT-I9300";
                    deviceBaseInfo.deviceName = reqDeviceInfo.deviceName; // "GT-I9300";
                    deviceBaseInfo.screenSize = reqDeviceInfo.screenSize;//720x1280
                    // The name reported by the phone is replaced here with the caller's USB-side
                    // name, while the line further down stores the phone's name on deviceInfo, so
                    // the two objects end up holding different names.
                    deviceBaseInfo.deviceName = deviceInfo.DeviceName;
                    // phoneNumber is filled with the adb serial, not with a phone number from the
                    // response.
                    deviceBaseInfo.phoneNumber = deviceInfo.SerialNumber;
                    storageList = reqDeviceInfo.storageDataList;

                    //重置deviceInfo.DeviceName
                    deviceInfo.DeviceName = reqDeviceInfo.deviceName;
                    deviceInfo.subPlatform = reqDeviceInfo.subPlatform;
                }
                else
                {
                    Trace.TraceError(string.Format("Get DeviceBaseInfo failed:{0}", devInfoResponse));
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged; the device is still returned and the connection
                // carries on without details.
                Trace.TraceError(string.Format("Get DeviceBaseInfo Exception:{0}", ex.StackTrace));
            }
            deviceInfo.DeviceBaseData = deviceBaseInfo;
            deviceInfo.DeviceStorage = storageList;
            // ConnectType is set to USB here whatever was set on deviceInfo before.
            deviceInfo.ConnectType = DeviceConnectEnum.USB;

            return deviceInfo;
        }

        #region 区域 (移除Tcp转发)

        /// <summary>
        /// 移除存在的所有Tcp转发
        /// </summary>
        /// <param name="adbDevice"></param>
        private void RemoveAllTcpForward(AdbDevice adbDevice)
        {
            // Removes every adb port forward of that one device, not only those created by this
            // service.
            ExecuteCmd(string.Format("adb -s {0} forward --remove-all", QuoteArgument(adbDevice.SerialNumber)));
        }

        #endregion

        #endregion

        #region 区域 (1) 执行adb服务 (2) 设备存在判断 (3) Kill 掉adb进程 (4) Tcp转发

        /// <summary>
        /// 存在真实的华为USB设备
        /// </summary>
        /// <returns></returns>
        public bool ExistHuaweiAdb()
        {
            // Enumerates every Plug and Play entity on the machine, so the scan cost grows with
            // the number of devices present.
            using (var mos = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity"))
            {
                foreach (ManagementObject device in mos.Get())
                {
                    string instanceID = device["PNPDeviceID"].ToString();
                    string Vid = "";
                    // Takes the first "VID_" followed by four upper-case letters or digits; from
                    // USB\VID_12D1&PID_1234\ABC it takes VID_12D1, and IDs without a match keep an
                    // empty Vid.
                    Match vidMatch = Regex.Match(instanceID, @"VID_[0-9|A-Z]{4}");
                    if (vidMatch.Success)
                    {
                        Vid = vidMatch.Value;
                    }
                    // This is the same vendor code that BrandTool maps to the brand tested at the
                    // start of ConnectAdbDevice.
                    if (Vid == "VID_12D1")
                    {
                        // Any one of the three text matches is enough to report the driver as
                        // present.
                        if (device["Caption"].ToString().Contains("ADB Interface") ||
                            device["Caption"].ToString().Contains("HDB Interface") ||
                            device["Description"].ToString().Contains("ADB"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// adb devices 是否存在
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        private bool DeviceExist(ref AdbDevice adbDevice)
        {
            var result = ExecuteCmd("adb devices");
            // A case-insensitive substring test on the whole adb output decides presence before
            // any row is parsed.
            if (result.ToLower().Contains(adbDevice.SerialNumber.ToLower()))
            {
                //使用row
                string[] rows = result.Split('\r');
                foreach (string row in rows)
                {
                    if (row.ToLower().Contains(adbDevice.SerialNumber.ToLower()))
                    {
                        //解析序列号状态
                        adbDevice.SerialNumber = row.Split('\t')[0].Trim();
                        string state = row.Split('\t')[1].Trim();
                        // The handler's return is ignored for both states, and the method still
                        // returns true.
                        if (state == "unauthorized")
                        {
                            //触发未连接事件，阻塞
                            DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.USB_DEBUGGING_UNAUTHORIZED);
                        }
                        else if (state == "offline")
                        {
                            //重启 adb , 采集windows电脑日志
                            DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.ADB_OFFLINE);
                            // Killing every adb.exe means the next adb command starts a fresh
                            // server.
                            KillProcess("adb.exe");
                        }
                        break;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Kill 掉进程
        /// </summary>
        /// <param name="exe"></param>
        private void KillProcess(string exe)
        {
            var processes = Process.GetProcesses();
            foreach (var process in processes)
            {
                // ProcessName has no extension, so "adb.exe" matches through the second comparison
                // and "adb" through the first.
                if (process.ProcessName == exe || process.ProcessName + ".exe" == exe)
                {
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// Tcp 转发
        /// </summary>
        /// <param name="serialNumber"></param>
        private int TcpForward(string serialNumber,int phonePort)
        {
            // The static counter is incremented before use and never reset here, so every forward
            // in the process gets a new local port.
            DeviceConfig.port++;
            // The returned port is the counter's value whether or not adb accepted the forward.
            ExecuteCmd(string.Format("adb.exe -s {0} forward tcp:{1} tcp:{2}", QuoteArgument(serialNumber), DeviceConfig.port, phonePort));
            return DeviceConfig.port;
        }

        /// <summary>
        /// 安装App
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        private bool InstallApp(AdbDevice adbDevice)
        {
            // The path is resolved against the base directory, which is also ExecuteCmd's working
            // directory, so the relative path in the adb install command points at the same file.
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DeviceConfig.appPath)))
            {
                MonitorErrorEvent(DeviceConnectFailedEnum.APP_NOT_EXIST);
                return false;
            }

            //触发设备安装信息。
            DeviceConnectingMessageEvent(ConnectMessageType.InstallingApk, adbDevice);

            //执行安装
            var result = ExecuteCmd(string.Format("adb.exe -s {0} install {1}", QuoteArgument(adbDevice.SerialNumber), DeviceConfig.appPath));
            // An "already exists" failure is counted as success, so the flow continues with the
            // installed copy.
            return result.Contains("Success") || result.Contains("INSTALL_FAILED_ALREADY_EXISTS");
        }

        /// <summary>
        /// 启动App
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        private bool RunApp(AdbDevice adbDevice)
        {
            //触发设备启动消息。
            DeviceConnectingMessageEvent(ConnectMessageType.StartupApp, adbDevice);

            //判断是否锁屏
            var lockInfo = ExecuteCmd(string.Format("adb -s {0} shell \"dumpsys deviceidle | grep mScreenLocked\"", QuoteArgument(adbDevice.SerialNumber)));
            // A locked screen is detected from dumpsys output before the start attempt.
            if (lockInfo.Contains("mScreenLocked=true"))
            {
                ExecuteCmd("adb shell input keyevent 26");
                ExecuteCmd("adb shell input keyevent 82");
                // Each retry re-enters RunApp from the top, so the RUN_APP notice and the lock
                // check repeat for as long as the handler returns true.
                if (DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.APP_STARTED_NO_RESPONSE))
                {
                    return RunApp(adbDevice);
                }
                return false;
            }

            // The serial is passed to the started activity as data, quoted the same way as the -s
            // argument.
            var result = ExecuteCmd(string.Format("adb.exe -s {0} shell am start -n {1}/{2} -d ro.serialno:{3}",
                QuoteArgument(adbDevice.SerialNumber), DeviceConfig.packageName, DeviceConfig.activity, QuoteArgument(adbDevice.SerialNumber)));
            // Gives the activity time to reach the resumed state before dumpsys is queried.
            Thread.Sleep(2000);
            bool isStart = false;
            // am start echoes the component as cmp=package/activity when the intent resolves.
            isStart = result.Contains(string.Format("cmp={0}/{1}", DeviceConfig.packageName, DeviceConfig.activity));
            // The resumed-activity listing must mention the package; this is checked before
            // isStart so a launched but unresumed app still goes through the handler.
            if (!ExecuteCmd(string.Format("adb -s {0} shell \"dumpsys activity | grep mResume\"", QuoteArgument(adbDevice.SerialNumber))).Contains(DeviceConfig.packageName))
            {
                if (DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.APP_STARTED_NO_RESPONSE))
                {
                    return RunApp(adbDevice);
                }
                return false;
            }
            if (!isStart)
            {
                if (DeviceConnectFailedEvent(adbDevice, DeviceConnectFailedEnum.APP_STARTED_NO_RESPONSE))
                {
                    return RunApp(adbDevice);
                }
                return false;
            }
            Trace.TraceInformation("On ConnectServer RunApp Return " + isStart);
            return isStart;
        }

        /// <summary>
        /// App 是否存在
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        private bool AppExist(string serialNumber)
        {
            // The package filter makes pm print only matching lines of the form package:name.
            var result = ExecuteCmd(string.Format("adb.exe -s {0} shell pm list packages {1}", QuoteArgument(serialNumber), DeviceConfig.packageName));
            if (result.Contains("adb.exe kill-server"))
            {
                // The server is restarted only for later calls; this call's result is still taken
                // from the same output.
                ExecuteCmd("adb.exe kill-server");
            }
            // A substring match on "package:" followed by the configured name decides whether the
            // app is installed.
            return result.Contains("package:" + DeviceConfig.packageName);
        }

        /// <summary>
        /// 为命令行参数加引号，去掉会被cmd解释的字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteArgument(string value)
        {
            // Null becomes an empty quoted argument rather than dropping the argument entirely.
            if (value == null)
            {
                return "\"\"";
            }
            // Removes quotes and the characters cmd would expand before wrapping in quotes; ab"c%d
            // becomes "abcd".
            return "\"" + value.Replace("\"", "").Replace("%", "").Replace("^", "").Replace("!", "") + "\"";
        }

        /// <summary>
        /// 执行cmd指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public String ExecuteCmd(string cmd)
        {
            // Every adb call goes through this one method, which starts a new cmd.exe each time.
            Process process = new Process();
            process.StartInfo.FileName = "cmd.exe";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            process.Start();
            // Appending &exit makes cmd quit after the command, so the ReadToEnd calls below can
            // finish.
            process.StandardInput.WriteLine(cmd + "&exit");
            process.StandardInput.AutoFlush = true;
            // Standard error is read in the background while standard output is read to its end.
            var errorTask = process.StandardError.ReadToEndAsync();
            string output = process.StandardOutput.ReadToEnd();
            Trace.TraceInformation(output);
            string errorOutput = errorTask.Result;
            if (!String.IsNullOrEmpty(errorOutput))
            {
                Trace.TraceInformation(errorOutput);
            }
            process.WaitForExit();
            process.Close();
            // Both streams are joined so callers' Contains checks also see adb messages written to
            // standard error.
            return output + errorOutput;
        }
        #endregion
    }
}
