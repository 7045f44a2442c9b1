/*
 * Connects Android phones over USB. It watches plug and unplug events, checks that each phone is
 * visible to adb, installs and starts the app, waits for the app's services, and then links to the
 * app over loopback HTTP and a websocket. StartMonitor restarts the adb server, checks the local
 * APK, registers the USB watchers and scans every present device. Arrivals are filtered to Android
 * VIDs and handed to WaitDeviceConnected, whose threads run one at a time under _lockConnecting.
 * HandlingConnectingEvent probes a device under _lockHanding; CheckDeviceAPK, RunApp,
 * AppServiceListener and ConnectToDevice then carry it forward, reporting failures through
 * DeviceConnection and removing the device in most failure paths.
 */
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model.USB;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor.USB.Core;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.ADB;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.APK;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.PVID;
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.FSocket;
using calriVio.Internet.NetworkToolkit;
using Newtonsoft.Json;
using calriVio.AndroidCore.Android.Model;
using System.Net;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;
using System.Threading.Tasks;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor.USB
{
    /// <summary>
    /// 使用USB连接方式实现的监控器。
    /// </summary>
    class USBMonitor : MonitorBase
    {
        /// <summary>
        /// Android 普通电脑驱动
        /// </summary>
        private string[] Usbccgp = { "usbccgp", "dg_ssudbus" };

        /// <summary>
        /// Android 手机设备驱动
        /// </summary>
        private string[] UsbAndroidService = { "wudfwpdmtp", "wudfrd", "usbstor" };

        /// <summary>
        /// 注册和反注册usb热拔插事件
        /// </summary>
        private RegistUSBEvent _registUSBEvent;

        /// <summary>
        /// 处理连接中设备事件时使用的锁对象
        /// </summary>
        private object _lockHanding;

        /// <summary>
        /// 设备连接时使用的锁对象
        /// </summary>
        private object _lockConnecting;
        
        public USBMonitor()
            : base(MonitorType.USB)
        {
            _registUSBEvent = new RegistUSBEvent();
            // 生成只能被同一个线程加锁的对象
            _lockHanding = new object();
            _lockConnecting = new object();
        }

        internal override void StartMonitor()
        {
            // 启动ADB后台进程，提前启动后台进程防止多次启动造成对当前执行业务的影响
            ADBTool.KillAdbServer(null);
            
            // && short-circuits: without a usable local APK the USB watchers are never registered
            // and no scan runs. Null arguments make WaitDeviceConnected scan all devices instead
            // of one.
            if (APKTool.CheckLocalAPKAvailable() && _registUSBEvent.RegistEvent(OnUSBArrived, OnUSBRemoved))
            {
                WaitDeviceConnected(null, null, null);
            }
        }

        /// <summary>
        /// 每当有设备插入时，判断是否为Android设备，如果是，开启新线程，进入正式的数据源连接机制。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUSBArrived(object sender, EventArrivedEventArgs e)
        {
            string vid = "";
            string pid = "";
            string serialNumber = "";
            HandlingUSBMessage(e, ref vid, ref pid, ref serialNumber);

            // HandlingUSBMessage leaves the serial empty for non-Android VIDs, so those events
            // stop here.
            if (string.IsNullOrEmpty(serialNumber))
            {
                return;
            }

            Trace.TraceInformation("android device <vid(" + vid + "), pid(" + pid + "), number(" + serialNumber + ")> arrived.");

            WaitDeviceConnected(vid, pid, serialNumber);
        }

        /// <summary>
        /// 通过已有的VID和PID，来使得USB设备可进行通信。
        /// </summary>
        /// <param name="vid">供应商ID。</param>
        /// <param name="pid">产品ID。</param>
        internal void WaitDeviceConnected(string vid, string pid, string serialNumber, bool isWait = false)
        {
            // Each call gets its own thread, and _lockConnecting makes those threads run one after
            // another, so a burst of arrivals is handled one device at a time.
            Thread thread = new Thread(delegate()
            {
                lock (_lockConnecting)
                {
                    // 若设备已存在连接容器中，则不对此设备进行处理
                    if (DeviceConnection.GetDeviceByServiceID(serialNumber) != null)
                    {
                        return;
                    }

                    try
                    {
                        //USB转Wifi流程开启，异步处理
                        if (string.IsNullOrEmpty(vid))
                        {
                            // No vid means a scan: pid and serial are discarded too, so
                            // OnUsbConnected walks every PnP entity.
                            OnUsbConnected(null, null, null);
                        }
                        else
                        {
                            OnUsbConnected(vid, pid, serialNumber);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catching here keeps the exception from ending the process, which an
                        // unhandled exception on a plain Thread would do; leaving the lock block
                        // releases the lock either way.
                        Trace.TraceWarning("connect to android device error: " + ex);
                    }
                }
            });
            thread.Name = "USB_WaitDeviceConnected";
            thread.Start();
        }

        /// <summary>
        /// USB设备连接，然后创建并连接到一个数据源。
        /// </summary>
        /// <param name="vid">供应商ID。</param>
        /// <param name="pid">产品ID。</param>
        private void OnUsbConnected(string vid, string pid, string serialNumber)
        {
            // The entity list is fetched on both paths and handed to CheckDeviceConnectModel.
            List<UsbPnPEntityInfo> usbPnpEntityList = PNPEntityManager.GetAllPNPEntriesInfoByVPID(vid);
            List<ConnectModel> dynaUSBList = new List<ConnectModel>();

            // 这里的判断未ADB模式
            if (string.IsNullOrEmpty(serialNumber))
            {
                // 收集指定的Android Device连接信息
                if (usbPnpEntityList != null && usbPnpEntityList.Count > 0)
                {
                    foreach (UsbPnPEntityInfo usbPnpEntity in usbPnpEntityList)
                    {
                        ConnectModel dynaUSBInfo = new ConnectModel(ConnectedType.USB);
                        dynaUSBInfo.ConnectBy = ConnectedByType.USB;
                        dynaUSBInfo.SerialNumber = usbPnpEntity.SerialNumber;
                        // 【检测UsbPnpEntity的serivce是否必须】，就算Service为空，也要将它添加进dynaUSBList，以防有些android device干扰
                        int iMatch1 = UsbAndroidService.Count(u => u.Contains(usbPnpEntity.Service.ToLower()));
                        // Both matches run one way: each known driver name is tested for
                        // containing the entity's lower-cased service. So 'wudfrd' matches and
                        // 'wudfrdx' does not, while an empty service matches every name because
                        // any string contains the empty string.
                        int iMatch2 = Usbccgp.Count(u => u.Contains(usbPnpEntity.Service.ToLower()));
                        bool isMac = false;
                        
                        // A missing name or description becomes a placeholder that contains
                        // neither keyword.
                        var name = !string.IsNullOrEmpty(usbPnpEntity.Name)
                                ? usbPnpEntity.Name.ToLower()
                                : "unkown";
                        var des = !string.IsNullOrEmpty(usbPnpEntity.Description)
                                ? usbPnpEntity.Description.ToLower()
                                : "unkown";
                        // A name such as 'android adb interface' sets isMac even when the service
                        // matched neither driver list.
                        if (name.Contains("adb") || name.Contains("android") ||
                            des.Contains("adb") || des.Contains("android"))
                        {
                            isMac = true;
                        }
                        if (isMac || iMatch2 > 0||iMatch1>0)
                        {
                            dynaUSBInfo.Vid = PVIDTool.Instance.MatchVIDByRegex(usbPnpEntity.PNPDeviceID);
                            dynaUSBInfo.Pid = PVIDTool.Instance.MatchPIDByRegex(usbPnpEntity.PNPDeviceID);
                            // Entities whose PNPDeviceID yields no VID are skipped, since the adb
                            // lookup later uses it.
                            if (!string.IsNullOrEmpty(dynaUSBInfo.Vid))
                            {
                                dynaUSBList.Add(dynaUSBInfo);
                            }
                        }
                    }
                }
            }
            else
            {
                // 构建指定的USB连接的Android Device
                ConnectModel dynaUSBInfo = new ConnectModel(ConnectedType.USB);
                dynaUSBInfo.ConnectBy = ConnectedByType.USB;
                dynaUSBInfo.Vid = vid;
                dynaUSBInfo.Pid = pid;
                dynaUSBInfo.SerialNumber = serialNumber;
                dynaUSBList.Add(dynaUSBInfo);
            }
            // 处理Android设备
            int iCount = dynaUSBList.Count();
            for (int i = 0; i < iCount; i++)
            {
                // Each candidate is checked in turn on this thread, still inside _lockConnecting.
                CheckDeviceConnectModel(usbPnpEntityList, dynaUSBList[i]);
            }
        }

        /// <summary>
        /// 检查设备是否已通过ADB连接，未连接时提示开启USB调试。
        /// </summary>
        /// <param name="usbPnpEntityList"></param>
        /// <param name="dynaUSBInfo"></param>
        private void CheckDeviceConnectModel(List<UsbPnPEntityInfo> usbPnpEntityList, ConnectModel dynaUSBInfo)
        {
            string serialNumber = dynaUSBInfo.SerialNumber;
            string vid = dynaUSBInfo.Vid;
            string pid = dynaUSBInfo.Pid;
            string outdeviceId = "";

            // IsDeviceExists asks adb whether it sees this serial or VID/PID; when it does,
            // nothing more happens here.
            if (!ADBTool.IsDeviceExists(serialNumber, vid, pid, ref outdeviceId))
            {
                Trace.TraceInformation("device is not connected, need to open usb mode");
                // 检测设备的USB调试是否开启
                try
                {
                    // A driver check failure is only traced; the OpenUSBDebug error is raised
                    // either way.
                    PNPEntityManager.CheckHasDeviceDriver(dynaUSBInfo);
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning(string.Format("check device adb driver exception: {0}", ex));
                }

                ConnectErrorModel errorModel = new ConnectErrorModel()
                {
                    ErrorType = ConnectErrorType.OpenUSBDebug,
                    Device = dynaUSBInfo
                };
                // Raised on a pool task so this thread, which holds _lockConnecting, does not wait
                // for the failure handlers.
                Task.Factory.StartNew(() =>
                {
                    DeviceConnection.OnDeviceConnectFailed(errorModel);
                });
            }
        }

        /// <summary>
        /// 每当有设备拔出时，表示此设备已经断开，需要通知USBMonitor，尝试断开具体的USB线路。
        /// </summary>
        /// <param name="sender">事件发送者。</param>
        /// <param name="e">拔出参数。</param>
        private void OnUSBRemoved(object sender, EventArrivedEventArgs e)
        {
            string vid = "";
            string pid = "";
            string serialNumber = "";
            HandlingUSBMessage(e, ref vid, ref pid, ref serialNumber);

            if (string.IsNullOrEmpty(serialNumber))
            {
                return;
            }

            Trace.TraceInformation("android device <vid(" + vid + "), pid(" + pid + "), number(" + serialNumber + ")> disconnected.");
            // HandlingUSBMessage already lower-cased the serial, so the disconnect key has the
            // same form as at arrival.
            DeviceConnection.OnDeviceDisconnected(new ConnectModel(ConnectedType.USB)
            {
                SerialNumber = serialNumber.ToLower()
            });
        }

        /// <summary>
        /// 筛选USB连接或断开操作是否为APK安卓设备的USB操作。
        /// </summary>
        /// <param name="e">USB热插拔事件对象。</param>
        /// <param name="vid">设备供应商ID。</param>
        /// <param name="pid">设备ID。</param>
        private void HandlingUSBMessage(EventArrivedEventArgs e, ref string vid, ref string pid, ref string serialNumber)
        {
            PVIDTool pvidTool = PVIDTool.Instance;
            pvidTool.GetConnectingDeivcePVID(e, ref vid, ref pid);
            // vid and pid are filled for every device, but the serial is read only for Android
            // VIDs, which is what callers test for.
            if (!pvidTool.IsAndroidDevice(vid))
            {
                return;
            }

            // ?. keeps a missing serial null instead of throwing; callers treat null like empty.
            serialNumber = pvidTool.GetConnectingDeviceSerNumber(pvidTool.GetConnectingDeviceID(e))?.ToLower();
        }

        /// <summary>
        /// 处理连接中的设备事件（SOCKET端口确认、HTTP连接等，并检查APK的状态与操作环节）。
        /// </summary>
        /// <param name="connectModel"></param>
        internal override bool HandlingConnectingEvent(ConnectModel connectModel)
        {
            // The result is the inverse of isConnected. It is true only when the device's service
            // is already known under a non-USB connection. Every other case, including a failed or
            // unreadable probe, gives false after CheckDeviceAPK has run.
            if (connectModel == null || connectModel.ConnectType != ConnectedType.USB)
            {
                return false;
            }

            // One lock for all devices, so probes and APK work never overlap.
            lock (_lockHanding)
            {
                // 若设备通过HTTP确认（发出连接请求并接收到了响应）
                bool isConnected = true;

                SocketFactory.Instance.SetConnectMode(connectModel, connectModel.ConnectType);

                int httpSocketPort = SocketFactory.Instance.GetHttpSocketAvailablePort(connectModel.SerialNumber);
                connectModel.IPAddressPort = string.Format("{0}:{1}", "127.0.0.1", httpSocketPort);
                HttpReqNetClient httpReqInstance = new HttpReqNetClient(string.Format("http://{0}/adbconnect", connectModel.IPAddressPort), "GET");
                httpReqInstance.ContentType("application/json");
                try
                {
                    HttpResponse response = httpReqInstance.GetHttpResponse("");
                    if (response != null )
                    {
                        // ResponseCode is compared with the enum name 'OK', not with the number
                        // 200.
                        if (response.ResponseCode == HttpStatusCode.OK.ToString())
                        {
                            AndroidHttpWifiResponseTrack androidHttpWifiResponse = JsonConvert.DeserializeObject<AndroidHttpWifiResponseTrack>(response.ResponseBody);

                            if (androidHttpWifiResponse != null)
                            {
                                ConnectModel device = DeviceConnection.GetDeviceByServiceID(androidHttpWifiResponse.serviceId);
                                if (device != null && device.ConnectType != ConnectedType.USB)
                                {
                                    // The same serviceId is already connected another way, so USB
                                    // setup is skipped.
                                    isConnected = false;
                                }
                                else
                                {
                                    connectModel.ServiceId = androidHttpWifiResponse.serviceId;
                                }
                            }
                            else
                            {
                                Trace.TraceWarning("deserialize device <" + connectModel.SerialNumber + ">'s response data failed, body: " + response.ResponseBody);
                            }
                        }
                        else
                        {
                            Trace.TraceWarning("get device <" + connectModel.SerialNumber + ">'s response error: " + response.ResponseCode);
                        }
                    }
                    else
                    {
                        Trace.TraceWarning("get device <" + connectModel.SerialNumber + ">'s response is null");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions, like non-OK or unreadable responses, leave isConnected true.
                    Trace.TraceWarning("connect device <" + connectModel.SerialNumber + "> failed: " + ex.Message);
                }

                // USB连接下，若HTTP协议询问失败，则进行操作连接点检查
                if (isConnected)
                {
                    // This also runs after a successful probe of a USB or unknown service; RunApp
                    // then returns early if the device is already connected.
                    CheckDeviceAPK(connectModel);
                }

                return !isConnected;
            }
        }

        /// <summary>
        /// 检查device对应的apk安装状态
        /// </summary>
        /// <param name="model"></param>
        private void CheckDeviceAPK(ConnectModel model)
        {
            // 获得程序是否真的在Device上，未上则开启操作	
            string outResult = ADBTool.CheckIfAppInstalled(model.SerialNumber);

            // The install-check code picks the path: this code runs the installed app at once, the
            // next one forces an uninstall first, and any other code goes straight to install.
            if (outResult == "0002")
            {
                // 运行已安装的APK
                RunApp(model);
                return;
            }

            bool result = true;
            // The loop below repeats only while uninstall fails, and each failure is reported and
            // re-checked. Either of the two passing codes ends it as success even though uninstall
            // failed. Otherwise a false answer from the handler aborts and a true one retries.
            if (outResult == "0003")
            {
                // 需要卸载已经存在的APK，并且安装本地zip包。
                while (!ADBTool.UnInstallApp(model.SerialNumber))
                {
                    bool returnUninstall = DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
                    {
                        Device = model,
                        ErrorType = ConnectErrorType.UninstallAPK
                    });

                    string ret = ADBTool.CheckIfAppInstalled(model.SerialNumber);
                    // check success, app not installed or app installed in current version
                    if (ret == "0000" || ret == "0001")
                    {
                        break;
                    }

                    if (!returnUninstall)
                    {
                        result = false;
                        break;
                    }
                }
            }

            if (!result)
            {
                // An aborted uninstall drops the device and nothing is installed.
                DeviceConnection.RemoveDevice(model);
                return;
            }

            // 安装APK
            Task.Factory.StartNew(() =>
            {
                // The installing message is sent on a task so the install below is not held up by
                // its handlers.
                DeviceConnection.OnDeviceConnectingMessage(ConnectMessageType.InstallingApk, model);
            });
            outResult = ADBTool.InstallApk(model.SerialNumber);

            if (outResult == "0000")
            {
                // 运行已安装的APK
                RunApp(model);
            }
            else if (outResult == "INSTALL_FAILED_USER_RESTRICTED")
            {
                // The user refused the install. A true answer from the handler runs the whole
                // check again, one more recursion level per refusal, until the install succeeds or
                // the handler returns false.
                if (DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
                {
                    Device = model,
                    ErrorType = ConnectErrorType.InstallAPKAfterRefuse
                }))
                {
                    CheckDeviceAPK(model);
                }
                else
                {
                    DeviceConnection.RemoveDevice(model);
                }
            }
            else
            {
                // 'DEFAULT' or any other INSTALL_ token counts as a known install failure; any
                // other output is unknown and also traced. Both end by removing the device.
                if (outResult == "DEFAULT" || outResult.Contains("INSTALL_"))
                {
                    DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
                    {
                        Device = model,
                        ErrorType = ConnectErrorType.InstallAPKFailed
                    });
                }
                else
                {
                    DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
                    {
                        Device = model,
                        ErrorType = ConnectErrorType.InstallAPKFailedWidthUnknownError
                    });
                    Trace.TraceWarning("check device apk status failed, check result: " + outResult);
                }
                DeviceConnection.RemoveDevice(model);
            }
        }

        /// <summary>
        /// 运行APK
        /// </summary>
        /// <param name="model"></param>
        private void RunApp(ConnectModel model)
        {
            // Already connected devices are left alone; this also ends a foreground retry once the
            // device has connected.
            if (DeviceConnection.IsConnected(model))
            {
                return;
            }
            WriteInfomation("Guid: " + model.GUID);
            // 需要先确认设备是否已经启动这个应用，是的话，需要结束这个应用，之后才能重启，要不然会出现修改端口失效的问题
            ADBTool.StopApp(model.SerialNumber);

            DeviceConnection.OnDeviceConnectingMessage(ConnectMessageType.StartupApp, model);
            // 主动启动APP，最多尝试五次
            bool isStartApp = false;
            // Up to five tries with a 200 ms pause after each failure, so at most about 1 s of
            // sleeping before giving up.
            for (int i = 0; i < 5; i++)
            {
                if (ADBTool.StartupApp(model.SerialNumber))
                {
                    isStartApp = true;
                    break;
                }
                Thread.Sleep(200);
            }

            if (!isStartApp)
            {
                DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
                {
                    ErrorType = ConnectErrorType.StartupAppFailed,
                    Device = model
                });

                DeviceConnection.RemoveDevice(model);
                return;
            }

            // 目前启动APP指令返回成功，但是实际监控发现，启动动作并不是真的执行，此进行真实app进程的校验，在app未运行的情况下，再次进行启动app操作
            // 暂约定启动后3秒进行真实启动动作的确认，Android设备是否真实有增加Activity拦截处理（invokeTimer）默认10秒
            // 无Activity拦截处理的情况下，一般5秒进行启动处理
            bool isRealLaunched = false;
            // Each round sleeps 1 s, checks, then sleeps another 1 s if the app is not in front.
            // Checks land at about 1, 3 and 5 s, and a failure costs 6 s.
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(1000);
                isRealLaunched = IsAppRealLaunched(model.SerialNumber);
                if (isRealLaunched)
                {
                    break;
                }
                Thread.Sleep(1000);
            }

            // 再次判断真实启动，进行液晶屏前台的启动操作
            if (!isRealLaunched)
            {
                // The handler decides: true restarts from StopApp, false returns without removing
                // the device.
                if (DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
                {
                    Device = model,
                    ErrorType = ConnectErrorType.NotRunningInTheForeground
                }))
                {
                    RunApp(model);
                }
                return;
            }

            AppServiceListener serviceListener = new AppServiceListener(model);
            serviceListener.ServicePrepareCompletedEvent += ServiceListener_ServicePrepareCompletedEvent;
            // RunApp returns once the wait has started; the connection goes on in
            // ServiceListener_ServicePrepareCompletedEvent when the listener reports ready.
            serviceListener.WaitDeviceService();
        }

        /// <summary>
        /// 进行当前前台进程是否真实有对应的APP的进行确认。
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        private bool IsAppRealLaunched(string deviceNumber)
        {
            bool isPackageLaunched = false;
            // Format inserts the serial into the shell command.
            string result = ADBTool.startcmd(string.Format(ADBTool.Shell_CheckAppIsRunningFroeground, deviceNumber));

            if (string.IsNullOrEmpty(result))
            {
                // 因为brand M2 暂时出现启动时候，无前台查询方法执行结果返回，所以此处出现返回为空是，直接返回检测成功     
                return true;
            }

            // Output is split on CRLF only. The first line mentioning mFocusedApp decides the
            // result, and output with no such line gives false.
            string[] lines = result?.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            if (lines != null)
            {
                foreach (string row in lines)
                {
                    if (row.Contains("mFocusedApp"))
                    {
                        isPackageLaunched = row.Contains("com.calrivio.apptrans");
                        break;
                    }
                }
            }

            return isPackageLaunched;
        }

        /// <summary>
        /// 当检测到服务已经开启后进行后续处理。
        /// </summary>
        /// <param name="listener"></param>
        private void ServiceListener_ServicePrepareCompletedEvent(AppServiceListener listener)
        {
            // Unsubscribing first means later raises from the same listener, such as late marker
            // lines, reach no handler, so one listener starts at most one connect thread.
            listener.ServicePrepareCompletedEvent -= ServiceListener_ServicePrepareCompletedEvent;

            Thread thread = new Thread(delegate ()
            {

                // 当前绑定工作过程出现异常（内容安装APP未运行），需要再绑定服务出异常的时候进行处理衔接。
                for (int i = 0; i < 3; i++)
                {
                    // Three attempts, each after a 1 s pause, stopping at the first success; if
                    // all three fail, nothing further is reported.
                    Thread.Sleep(1000);
                    if (ConnectToDevice(listener.Device))
                    {
                        break;
                    }
                }
            });
            thread.Name = "ConnectToDevice";
            thread.Start();
        }

        /// <summary>
        /// 通过通信模块，连接到真实的设备上，并建立数据链路。
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private bool ConnectToDevice(ConnectModel device)
        {
            bool isConnected = false;
            SocketFactory.Instance.SetConnectMode(device, device.ConnectType);

            int httpSocketPort = SocketFactory.Instance.GetHttpSocketAvailablePort(device.SerialNumber);
            device.IPAddressPort = string.Format("{0}:{1}", "127.0.0.1", httpSocketPort);
            HttpReqNetClient httpReqInstance = new HttpReqNetClient(string.Format("http://{0}/adbconnect", device.IPAddressPort), "GET");
            httpReqInstance.ContentType("application/json");
            try
            {
                HttpResponse response = httpReqInstance.GetHttpResponse("");
                if (response != null)
                {
                    response.Close();
                    if (response.ResponseCode == HttpStatusCode.OK.ToString())
                    {
                        AndroidHttpWifiResponseTrack androidHttpWifiResponse = JsonConvert.DeserializeObject<AndroidHttpWifiResponseTrack>(response.ResponseBody);

                        // A reply counts only if it deserializes and carries a non-empty token.
                        // Its serviceId then selects an already known model, falling back to the
                        // device passed in.
                        if (!string.IsNullOrEmpty(androidHttpWifiResponse?.token))
                        {
                            ConnectModel connectedDevice = DeviceConnection.GetDeviceByServiceID(androidHttpWifiResponse.serviceId);
                            if (connectedDevice == null)
                            {
                                connectedDevice = device;
                            }

                            if (connectedDevice.ConnectType != ConnectedType.USB)
                            {
                                // Already connected another way: this counts as success so the
                                // retry loop stops, without touching sockets.
                                isConnected = true; // 设备已通过其他方式连接
                            }
                            else
                            {
                                isConnected = true; // 连接成功

                                Trace.TraceInformation("--------USB Connecte Device Track Info-------");
                                Trace.TraceInformation("version:" + androidHttpWifiResponse.version);
                                Trace.TraceInformation("platform:" + androidHttpWifiResponse.platform);
                                Trace.TraceInformation("deviceName:" + androidHttpWifiResponse.deviceName);
                                Trace.TraceInformation("--------USB Connecte Device Track Info End-------");

                                // The websocket is addressed on the loopback at the port
                                // SocketFactory gives for this serial, just as the HTTP port was
                                // above.
                                int webSocketPort = SocketFactory.Instance.GetWebSocketAvailablePort(connectedDevice.SerialNumber);
                                connectedDevice.ServiceId = androidHttpWifiResponse.serviceId;
                                connectedDevice.DeviceName = androidHttpWifiResponse.deviceName;
                                connectedDevice.SocketIPAddress = string.Format("{0}:{1}", "127.0.0.1", webSocketPort);

                                // Reached only on the USB path, after ServiceId, DeviceName and
                                // SocketIPAddress are set.
                                ListenWebSocket(connectedDevice);
                            }
                        }
                        else
                        {
                            Trace.TraceWarning("deserialize device <" + device.SerialNumber + ">'s response data failed, body: " + response.ResponseBody);
                        }
                    }
                    else
                    {
                        Trace.TraceWarning("get device info of <" + device.SerialNumber + "> return error response: " + response.ResponseCode);
                    }
                }
                else
                {
                    Trace.TraceWarning("get device info of <" + device.SerialNumber + "> return null response");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("get device info of <" + device.SerialNumber + "> failed: " + ex.Message);
            }

            return isConnected;
        }

        internal override void StopMonitor()
        {
            // Only the USB watchers are removed; connect threads and listeners already running
            // carry on.
            _registUSBEvent?.UnRegistEvent();
        }

        internal override bool IsSameLAN(string ipAddress)
        {
            // 此方法在USB环境下恒常返回true
            return true;
        }
    }
}
