/*
 * Bridges a USB device monitor to a phone connection pipeline. RegisterDevicesMonitor subscribes
 * to the monitor's events. When a phone arrives it is recorded as connecting. When adb then
 * reports it connected, the companion app is checked, installed if needed and started, its local
 * /adbconnect HTTP endpoint is polled, and a websocket is opened. Websocket status changes go into
 * a shared queue, and its consumer raises connected, disconnected, error and app-status events on
 * tasks. A phone already held over Wi-Fi is not re-added: its record flips to USB, flips back on
 * unplug, and the AndroidDeviceManager and SocketFactory singletons hold the shared records, ports
 * and connect modes.
 */
using calriVio.AndroidCore.Android.AdbTool;
using calriVio.AndroidCore.Android.AndroidSocket.MutilConnect;
using calriVio.AndroidCore.Android.AndroidWebSocket;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Utility;
using Newtonsoft.Json;
using calriVio.HttpLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace calriVio.AndroidCore.Android.MonitorDevice
{
    /// <summary>
    /// Turns low-level monitor callbacks into the AR* events below, adding the device name looked
    /// up from the vid/pid, and drives the install, start and socket steps for each USB phone.
    /// </summary>
    public class ARMonitorDevice
    {
        /// <summary>
        /// Created in RegisterDevicesMonitor and null before that; ReGetConnectedDevice uses it
        /// without a check, so registration must come first.
        /// </summary>
        private ARDeviceMonitor _deviceMonitor;
        /// <summary>
        /// Held while a connected device's app is installed and started, or while its record is
        /// switched from Wi-Fi to USB, so these steps never interleave between devices.
        /// </summary>
        private object lockdevice = new object();
        /// <summary>
        /// Gate counter for deviceMonitor_ConnectedEvent: 0 means free, and callers that find it
        /// non-zero keep incrementing it and sleeping until the running handler resets it to 0.
        /// </summary>
        private int connectedCount = 0; //参与连接数
        /// <summary>
        /// Serialises deviceMonitor_ConnectingEvent so two arriving phones cannot both scan and add
        /// to the device list at once.
        /// </summary>
        private object lockConnecting = new object();
        /// <summary>
        /// ALL accepts every device; any other value accepts only devices whose DEVICEPVID type
        /// name equals this value's name.
        /// </summary>
        private SupportDeviceEnum _supportEnum;
        #region [Event]\
        public delegate void ARDeviceConnectingHandler(ARDeviceInfo deviceInfo);
        public delegate void ARDeviceConnectedHandler(ARDeviceInfo deviceInfo);
        public delegate void ARDeviceDisconnectHandler(ARDeviceInfo deviceInfo);

        public event ARDeviceConnectingHandler ARDeviceConnectingEvent;
        public event ARDeviceConnectedHandler ARDeviceConnectedEvent;
        public event ARDeviceDisconnectHandler ARDeviceDisconnectEvent;

        public delegate void ARInstallADBDriveHandler(string serialNumber, string deviceName, string vpid, bool isUniversal);
        public event ARInstallADBDriveHandler ARInstallADBDriveEvent;

        /// <summary>
        /// The subscriber's return value is passed straight back to the device monitor; with no
        /// subscriber the monitor gets false.
        /// </summary>
        public delegate bool AROpenDebugModelHandler(string deviceName, string serialNumber, string vpid, bool isUnauthorized, bool isCheckDrive);
        public event AROpenDebugModelHandler AROpenDebugModelEvent;

        public delegate void ARDeviceOffLineHandler(string deviceName, string vpid);
        public event ARDeviceOffLineHandler ARDeviceOffLineEvent;

        /// <summary>
        /// level defaults to 0, which OnConnectErrorEvent and the queue consumer rely on because
        /// they pass only message and code.
        /// </summary>
        public delegate void ARDeviceConnectErrorHandler(string errorMsg, string errorCode, int level = 0);
        public event ARDeviceConnectErrorHandler ARDeviceConnectErrorEvent;

        public delegate void ARNormalConnectErrorHandler(string deviceName, string serialNumber, string vpid);
        public event ARNormalConnectErrorHandler ARNormalConnectErrorEvent;

        /// <summary>
        /// Returning true makes InstallOrUpdateApk run the whole check-and-install sequence again.
        /// </summary>
        public delegate bool ARInstallAPKDeniedHandler(string deviceName);
        public event ARInstallAPKDeniedHandler ARInstallAPKDeniedEvent;

        /// <summary>
        /// The returned bool is not read by the code that raises this event.
        /// </summary>
        public delegate bool ARInstallAPKFailedHandler();
        public event ARInstallAPKFailedHandler ARInstallAPKFailedEvent;

        public delegate void AROpenUsbMTPModelHandler(string deviceName);
        public event AROpenUsbMTPModelHandler AROpenUsbMTPModelEvent;

        /// <summary>
        /// 初始化提示已完成
        /// </summary>
        public delegate void AROpenDebugCompleteHandler();
        public event AROpenDebugCompleteHandler AROpenDebugCompleteEvent;

        /// <summary>
        /// 设备连接中事件
        /// </summary>
        /// <param name="resourceName"></param>
        public delegate void ARConnectMessageHandler(string resourceName);
        public event ARConnectMessageHandler ARConnectMessageEvent;

        public delegate void ARChangeConnectTypeHandler(ARDeviceInfo deviceInfo);
        public event ARChangeConnectTypeHandler ARChangeConnectTypeEvent;

        /// <summary>
        /// 获取应用状态回调
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <param name="statusCode">状态码</param>
        public delegate void ARAppStatusHandler(ARDeviceInfo deviceInfo, int statusCode);
        /// <summary>
        /// statusCode carries the numeric value of the AdWifiConnStatusCode that was queued.
        /// </summary>
        public event ARAppStatusHandler ARAppStatusEvent;

        #endregion
        /// <summary>
        /// Parameterless form accepts every device type.
        /// </summary>
        public ARMonitorDevice()
        {
            _supportEnum = SupportDeviceEnum.ALL;
        }
        /// <summary>
        /// Field initialisers run before either constructor body, so both constructors get the same
        /// queue manager singleton.
        /// </summary>
        private AdHttpConnectMsgQManager _msgQManager = AdHttpConnectMsgQManager.getInstence();
        /// <summary>
        /// Restricts accepted devices to one SupportDeviceEnum family; see the classification in
        /// deviceMonitor_ConnectedEvent.
        /// </summary>
        public ARMonitorDevice(SupportDeviceEnum supportDeviceEnum)
        {
            _supportEnum = supportDeviceEnum;
        }
        /// <summary>
        /// Wires the queue consumer and every monitor callback, then starts USB monitoring and
        /// returns RegisterUsbMonitor's result unchanged. Because += adds a delegate each time,
        /// calling this twice would deliver each queued message and monitor event twice.
        /// </summary>
        public int RegisterDevicesMonitor()
        {
            // The queue manager is a process-wide singleton, so this handler receives status
            // messages posted by every device's websocket manager.
            _msgQManager.ConnectMsgEvevnt += new AdHttpConnectMsgQManager.ConnectMsgEvevntHandler(ConnectQMsgEvevntMethod);
            // The monitor is given the support filter by its enum name, for example "ALL".
            _deviceMonitor = new ARDeviceMonitor(_supportEnum.ToString());
            _deviceMonitor.DeviceConnectingEvent += new ARDeviceMonitor.DeviceConnectingHandler(deviceMonitor_DeviceConnectingEvent);
            _deviceMonitor.DeviceConnectEvent += new ARDeviceMonitor.DeviceConnectHandler(deviceMonitor_ConnectedEvent);
            _deviceMonitor.DeviceDisconnectEvent += new ARDeviceMonitor.DeviceDisconnectHandler(deviceMonitor_DisconnectedEvent);
            _deviceMonitor.InstallADBDriveEvent += new ARDeviceMonitor.InstallADBDriveHandler(deviceMonitor_InstallAdbDriveEvent);
            _deviceMonitor.OpenDebugModelEvent += new ARDeviceMonitor.OpenDebugModelHandler(deviceMonitor_OpenDebugModelEvent);
            _deviceMonitor.DeviceOffLineEvent += new ARDeviceMonitor.DeviceOffLineHandler(deviceMonitor_DeviceOffLineEvent);
            _deviceMonitor.OpenUsbMTPModelEvent += new ARDeviceMonitor.OpenUsbMTPModelHandler(deviceMonitor_OpenUsbMTPModelEvent);
            _deviceMonitor.DeviceConnectErrorEvent += new ARDeviceMonitor.DeviceConnectErrorHandler(deviceMonitor_DeviceConnectErrorEvent);
            _deviceMonitor.NormalConnectErrorEvent += new ARDeviceMonitor.NormalConnectErrorHandler(deviceMonitor_NormalConnectErrorEvent);
            return _deviceMonitor.RegisterUsbMonitor();
        }

        /// <summary>
        /// 释放监控
        /// </summary>
        public void UnRegisterDevicesMonitor()
        {
            // The null check lets this run even if RegisterDevicesMonitor was never called.
            if (_deviceMonitor != null)
            {
                _deviceMonitor.DeviceConnectEvent -= new ARDeviceMonitor.DeviceConnectHandler(deviceMonitor_ConnectedEvent);
                _deviceMonitor.DeviceDisconnectEvent -= new ARDeviceMonitor.DeviceDisconnectHandler(deviceMonitor_DisconnectedEvent);
                _deviceMonitor.InstallADBDriveEvent -= new ARDeviceMonitor.InstallADBDriveHandler(deviceMonitor_InstallAdbDriveEvent);
                _deviceMonitor.OpenDebugModelEvent -= new ARDeviceMonitor.OpenDebugModelHandler(deviceMonitor_OpenDebugModelEvent);
                _deviceMonitor.DeviceOffLineEvent -= new ARDeviceMonitor.DeviceOffLineHandler(deviceMonitor_DeviceOffLineEvent);
                _deviceMonitor.DeviceConnectingEvent -= new ARDeviceMonitor.DeviceConnectingHandler(deviceMonitor_DeviceConnectingEvent);
                _deviceMonitor.OpenUsbMTPModelEvent -= new ARDeviceMonitor.OpenUsbMTPModelHandler(deviceMonitor_OpenUsbMTPModelEvent);
                _deviceMonitor.DeviceConnectErrorEvent -= new ARDeviceMonitor.DeviceConnectErrorHandler(deviceMonitor_DeviceConnectErrorEvent);
                _deviceMonitor.NormalConnectErrorEvent -= new ARDeviceMonitor.NormalConnectErrorHandler(deviceMonitor_NormalConnectErrorEvent);
                _msgQManager.ConnectMsgEvevnt -= new AdHttpConnectMsgQManager.ConnectMsgEvevntHandler(ConnectQMsgEvevntMethod);
            }
        }

        /// <summary>
        /// Asks the monitor to re-read adb status for one device; the device name it writes through
        /// ref is discarded, and an empty string is passed as the third argument.
        /// </summary>
        public void ReGetConnectedDevice(string serialNumber, string vpid)
        {
            string deviceName = "";
            _deviceMonitor.GetAdbDeviceStatus(serialNumber, vpid, "", ref deviceName);
        }

        /// <summary>
        /// Raises a progress message as a resource key such as "Connecting_Install_Apk" or
        /// "Connecting_Start_Apk", not as display text.
        /// </summary>
        private void OnConnectMessageEvent(string resourceName)
        {
            if (ARConnectMessageEvent != null)
            {
                ARConnectMessageEvent(resourceName);
            }
        }

        /// <summary>
        /// The name lookup only happens when someone is subscribed.
        /// </summary>
        private void deviceMonitor_NormalConnectErrorEvent(string serialNumber, string vpid)
        {
            if (ARNormalConnectErrorEvent != null)
            {
                string deviceName = _deviceMonitor.GetConnectDeviceName(vpid);
                ARNormalConnectErrorEvent(deviceName, serialNumber, vpid);
            }
        }

        /// <summary>
        /// Translates ErrorEnum into the string codes the UI receives, for example ADBPortOccupy
        /// becomes "ADBPORT_OCCUPY". Any ErrorEnum value not listed here raises nothing.
        /// </summary>
        private void deviceMonitor_DeviceConnectErrorEvent(ErrorEnum errorEnum, string errorMsg, int level)
        {
            if (errorEnum == ErrorEnum.NotFoundDevice)
            {
                if (ARDeviceConnectErrorEvent != null)
                {
                    ARDeviceConnectErrorEvent(errorMsg, "UNABLE_READ_DEVICE", level);
                }
            }
            else if (errorEnum == ErrorEnum.ADBPortOccupy)
            {
                if (ARDeviceConnectErrorEvent != null)
                {
                    ARDeviceConnectErrorEvent(errorMsg, "ADBPORT_OCCUPY", level);
                }
            }
            else if (errorEnum == ErrorEnum.NotSupportDevcie)
            {
                if (ARDeviceConnectErrorEvent != null)
                {
                    ARDeviceConnectErrorEvent(errorMsg, "NOTSUPPORTDEVICE", level);
                }
            }
            else if (errorEnum == ErrorEnum.NotSupportDevcie_Mismatched)
            {
                if (ARDeviceConnectErrorEvent != null)
                {
                    ARDeviceConnectErrorEvent(errorMsg, "MISMATCHED", level);
                }
            }
            else if (errorEnum == ErrorEnum.NormalError)
            {
                if (ARDeviceConnectErrorEvent != null)
                {
                    ARDeviceConnectErrorEvent(errorMsg, "ConnectError", level);
                }
            }
        }

        private void deviceMonitor_OpenUsbMTPModelEvent(string vpid)
        {
            if (AROpenUsbMTPModelEvent != null)
            {
                string deviceName = _deviceMonitor.GetConnectDeviceName(vpid);
                AROpenUsbMTPModelEvent(deviceName);
            }
        }

        private void deviceMonitor_DeviceOffLineEvent(string serialNumber, string vpid)
        {
            if (ARDeviceOffLineEvent != null)
            {
                string deviceName = _deviceMonitor.GetConnectDeviceName(vpid);
                ARDeviceOffLineEvent(deviceName, vpid);
            }
        }

        /// <summary>
        /// Records a phone that has just appeared on USB. Under lockConnecting, and only when
        /// ARDeviceConnectingEvent has a subscriber, the serial is searched in the shared list. A
        /// matching Wi-Fi record is reused and only its VPID is refreshed; otherwise a new record
        /// gets serial, VPID and name. Only a record whose ConnectType is USB is added and
        /// announced, so a reused Wi-Fi record is left for the connected handler to switch. The
        /// return value is always true.
        /// </summary>
        private bool deviceMonitor_DeviceConnectingEvent(UsbDeviceInfo usbDeviceInfo)
        {
            bool isConnected = true;
            bool isExistRecord = false;
            lock (lockConnecting)
            {
                if (ARDeviceConnectingEvent != null)
                {
                    ARDeviceInfo deviceInfo = null;
                    List<ARDeviceInfo> connectedDevices = AndroidDeviceManager.getInstance().ConnectedDevices;
                    if (connectedDevices == null || connectedDevices.Count == 0)
                    {
                        isConnected = true;
                    }
                    else
                    {
                        for (int i = 0; i < connectedDevices.Count; i++)
                        {
                            // Serials compare case-insensitively, and the loop does not break, so
                            // if several Wi-Fi records match, the last one wins.
                            if (connectedDevices[i].SerialNumber.ToLower() == usbDeviceInfo.Serialnumber.ToLower())
                            {
                                isConnected = true;
                                if (connectedDevices[i].ConnectType == DeviceConnectEnum.WiFi)
                                {
                                    isExistRecord = true;
                                    deviceInfo = connectedDevices[i];
                                }
                            }
                        }
                    }
                    if (isConnected)
                    {
                        if (deviceInfo == null)
                        {
                            deviceInfo = new ARDeviceInfo();
                        }
                        if (isExistRecord)
                        {
                            // VPID is built as "Vid&Pid", e.g. Vid "1234" and Pid "5678" give
                            // "1234&5678"; the disconnect handler later matches both parts by
                            // substring.
                            deviceInfo.VPID = usbDeviceInfo.Vid + "&" + usbDeviceInfo.Pid;
                        }
                        else
                        {
                            deviceInfo.SerialNumber = usbDeviceInfo.Serialnumber;
                            deviceInfo.VPID = usbDeviceInfo.Vid + "&" + usbDeviceInfo.Pid;
                            // Here the name is looked up by Vid alone, while the other handlers
                            // pass the whole vpid string.
                            deviceInfo.DeviceName = _deviceMonitor.GetConnectDeviceName(usbDeviceInfo.Vid);
                        }
                        if (string.IsNullOrEmpty(deviceInfo.DeviceName))
                        {
                            if (string.IsNullOrEmpty(usbDeviceInfo.Vid) || string.IsNullOrEmpty(usbDeviceInfo.Pid))
                            {
                                string.IsNullOrEmpty(usbDeviceInfo.Vid);
                            }
                        }
                        // A reused Wi-Fi record fails this test, so it is neither re-added nor
                        // announced as connecting.
                        if (deviceInfo.ConnectType == DeviceConnectEnum.USB)
                        {
                            AndroidDeviceManager.getInstance().AddDevice(deviceInfo);
                            ARDeviceConnectingEvent(deviceInfo);
                            Trace.TraceInformation("Android device Start Connecting Success");
                            Trace.TraceInformation(string.Format("------------- DeviceName:{0} ---------", deviceInfo.DeviceName));
                            Trace.TraceInformation(string.Format("------------- SerialNumber:{0} -------", deviceInfo.SerialNumber));
                            Trace.TraceInformation(string.Format("------------- VPID:{0} ---------------", deviceInfo.VPID));
                            Trace.TraceInformation(string.Format("------------- ConnectType:{0}---------", deviceInfo.ConnectType));
                        }
                    }

                }
            }
            // Runs after the lock and whether or not anyone is subscribed. A null list makes the
            // lifted comparison null, which counts as false, so adb is only killed when the list
            // exists and holds zero or one device.
            List<ARDeviceInfo> list_devices = AndroidDeviceManager.getInstance().ConnectedDevices;
            if (list_devices?.Count < 2)
            {
                AdbHelper.KillAdbProcess();
            }
            return isConnected;
        }

        /// <summary>
        /// Pre-check before the app is installed. It returns false only when the phone's
        /// /adbconnect reply carries a token whose serviceId belongs to a record already connected
        /// over Wi-Fi, which stops the USB path. An empty manager, a null or Wi-Fi record, a non-OK
        /// reply or a parse error all return true so the USB flow goes on. As side effects it writes
        /// IPAddressPort and ServiceId into any other record.
        /// </summary>
        private bool serviceManager_ConnectingSocketPrepareCompleteEvent(ARDeviceInfo deviceObject)
        {
            bool res = true;

            ARDeviceInfo deviceInfo = deviceObject;
            if (AndroidDeviceManager.getInstance().GetDeviceCount() == 0 || deviceInfo is null || deviceInfo.ConnectType == DeviceConnectEnum.WiFi) return true;

            Trace.TraceInformation("Device Check Request Start.");
            // The mode is switched to Usb before the HTTP port for this serial is requested.
            SocketFactory.getInstance().SetConnectMode(deviceInfo.SerialNumber, ConnectModeEnum.Usb);
            int dMnotifyServPort = SocketFactory.getInstance().GetHttpSocket(deviceInfo.SerialNumber);
            deviceInfo.IPAddressPort = string.Format("127.0.0.1:{0}", dMnotifyServPort);


            HttpReqNetClient client = new HttpReqNetClient(string.Format("http://{0}/adbconnect", deviceInfo.IPAddressPort), "GET");
            client.ContentType("application/json");
            if (null != client)
            {
                var responTrack0 = client.GetHttpResponse();
                if (null != responTrack0)
                {
                    // ResponseCode is a string, so it is compared with the enum name "OK", not
                    // with 200.
                    if (responTrack0.ResponseCode == HttpStatusCode.OK.ToString())
                    {
                        try
                        {
                            AndroidHttpWifiResponseTrack androidResponseTrack = JsonConvert.DeserializeObject<AndroidHttpWifiResponseTrack>(responTrack0.ResponseBody);
                            // A reply without a token is treated as not yet ready and leaves res
                            // true.
                            if (androidResponseTrack != null && androidResponseTrack.token != null)
                            {

                                deviceObject.ServiceId = androidResponseTrack.serviceId;

                                var wifideviceInfo = AndroidDeviceManager.getInstance().FindDeviceByServiceId(androidResponseTrack.serviceId);
                                if (wifideviceInfo != null && wifideviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                                {
                                    Trace.TraceInformation("WIFI Connected" + responTrack0.ResponseCode);
                                    res = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceInformation("Device Check Request Error:" + responTrack0.ResponseCode + "\n" + ex.StackTrace);
                        }
                        finally
                        {
                            // Closing in finally releases the response even when deserialisation
                            // throws.
                            responTrack0.Close();
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("Device Check Request Error:" + responTrack0.ResponseCode);
                        responTrack0.Close();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Runs when adb reports the phone connected. It stops early for an empty serial or vpid,
        /// or when the phone is already served over Wi-Fi. It then classifies the device against
        /// _supportEnum, waits on the connectedCount gate, and under lockdevice either installs and
        /// starts the app for a USB record or switches a Wi-Fi record to USB. Unsupported devices
        /// raise an error instead.
        /// </summary>
        private void deviceMonitor_ConnectedEvent(string serialNumber, string vpid)
        {
            Trace.TraceInformation("Android device connected, SerialNumber:" + serialNumber);

            if (string.IsNullOrEmpty(serialNumber))
            {
                Trace.TraceInformation("Device serialNumber is null, disconnect.");
                return;
            }

            if (string.IsNullOrEmpty(vpid))
            {
                Trace.TraceInformation("Device vpid is null, disconnect.");
                return;
            }

            // The record comes from the connecting stage and is null when that handler had no
            // subscriber; the pre-check then returns true and the null case is only logged below.
            var deviceInfo = AndroidDeviceManager.getInstance().FindDevice(serialNumber);

            if (serviceManager_ConnectingSocketPrepareCompleteEvent(deviceInfo) == false) return;
            int referToServiceResult = -1;
            // Result 0 accepts the device. -2 means its type is another known family, e.g. support
            // set to one family and phone of another gives "MISMATCHED". -1 means its type name
            // matches no family at all.
            if (_supportEnum != SupportDeviceEnum.ALL)
            {
                var dstsuppEnum = DEVICEPVID.Instance().GetDeviceTypeName(vpid);
                if (_supportEnum.ToString() == dstsuppEnum)
                {
                    referToServiceResult = 0;
                }
                else
                {
                    Array arr = Enum.GetValues(typeof(SupportDeviceEnum));
                    foreach (var srd in arr)
                    {
                        if ((SupportDeviceEnum)srd != SupportDeviceEnum.ALL && srd.ToString() == dstsuppEnum)
                        {
                            referToServiceResult = -2;
                            break;
                        }
                    }
                }
            }
            else
            {
                referToServiceResult = 0;
            }

            if (referToServiceResult == 0)
            {
                // Atomic increment gate: the first caller raises 0 to 1, exits the loop and leaves the
                // count at 1. A second caller sees 1, bumps it to 2 and sleeps 500 ms, repeating
                // until the first caller's reset to 0 lets its next comparison pass.
                while (Interlocked.Increment(ref connectedCount) != 1)
                {
                    Thread.Sleep(500);
                }

                lock (lockdevice)
                {
                    // Raised for every accepted device before any install work starts.
                    if (AROpenDebugCompleteEvent != null)
                    {
                        AROpenDebugCompleteEvent();
                    }
                    if (deviceInfo != null)
                    {
                        // A USB record gets the app installed and started. Any other record was
                        // connected over Wi-Fi and is only relabelled USB. isSwitchFromWIFI marks
                        // it so that unplugging restores Wi-Fi instead of removing it.
                        if (deviceInfo.ConnectType == DeviceConnectEnum.USB)
                        {
                            deviceInfo.SerialNumber = serialNumber;
                            // Starts true, and InstallOrUpdateApk sets it false when the install
                            // fails, so the app start follows only an install that did not fail.
                            bool isInstallApk = true;
                            InstallOrUpdateApk(deviceInfo, ref isInstallApk);
                            if (isInstallApk)
                            {
                                StartAndroidApp(deviceInfo);
                            }
                        }
                        else
                        {
                            deviceInfo.isSwitchFromWIFI = true;
                            deviceInfo.ConnectType = DeviceConnectEnum.USB;
                            // Keeps SocketFactory's mode in step with the record's ConnectType so
                            // later port lookups for this serial use the USB side.
                            SocketFactory.getInstance().SetConnectMode(deviceInfo.SerialNumber, ConnectModeEnum.Usb);
                            if (ARChangeConnectTypeEvent != null)
                                ARChangeConnectTypeEvent(deviceInfo);
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("Only connection one device, return connnect device.");
                    }

                }
            }
            else if (referToServiceResult == -1)
            {
                deviceMonitor_DeviceConnectErrorEvent(ErrorEnum.NotSupportDevcie, "Not support android device.", 0);
            }
            else if (referToServiceResult == -2)
            {
                deviceMonitor_DeviceConnectErrorEvent(ErrorEnum.NotSupportDevcie_Mismatched, "Not support android device.", 0);
            }

            // Releases the gate for waiting callers. The early returns above happen before the
            // increment, so they leave the counter untouched.
            if (referToServiceResult == 0) Interlocked.Exchange(ref connectedCount, 0);
        }

        /// <summary>
        /// Handles a USB unplug. Sockets for the serial are closed first. A record that had been
        /// switched from Wi-Fi gets its Wi-Fi mode back and stays in the list, and the method
        /// returns true. Otherwise the record matching vid, pid and serial is removed, announced
        /// and disconnected. The method returns false only when the device list is null or empty.
        /// </summary>
        private bool deviceMonitor_DisconnectedEvent(UsbDeviceInfo usbDeviceInfo)
        {
            if (usbDeviceInfo != null && !string.IsNullOrEmpty(usbDeviceInfo.Serialnumber))
            {
                SocketFactory.getInstance().CloseSocketWhenDeviceDisconnect(usbDeviceInfo.Serialnumber);
            }
            ARDeviceInfo deviceInfo = AndroidDeviceManager.getInstance().FindDevice(usbDeviceInfo.Serialnumber);
            if (deviceInfo != null)
            {
                if (deviceInfo.isSwitchFromWIFI)
                {
                    deviceInfo.isSwitchFromWIFI = false;
                    deviceInfo.ConnectType = DeviceConnectEnum.WiFi;
                    SocketFactory.getInstance().SetConnectMode(deviceInfo.SerialNumber, ConnectModeEnum.Wifi);

                    if (ARChangeConnectTypeEvent != null)
                        ARChangeConnectTypeEvent(deviceInfo);
                    return true;
                }
            }
            List<ARDeviceInfo> connectedDevices = AndroidDeviceManager.getInstance().ConnectedDevices;
            if (connectedDevices == null || connectedDevices.Count == 0)
            {
                return false;
            }

            // Locks the shared list object itself while searching and removing.
            lock (connectedDevices)
            {
                ARDeviceInfo deviceInfo1 = null;
                for (int i = 0; i < connectedDevices.Count; i++)
                {
                    // VPID is matched by substring, e.g. "1234&5678" matches Vid "1234" and Pid
                    // "5678", and the serial must also match case-insensitively.
                    if (!string.IsNullOrEmpty(connectedDevices[i].VPID) && connectedDevices[i].VPID.Contains(usbDeviceInfo.Vid) && connectedDevices[i].VPID.Contains(usbDeviceInfo.Pid) && connectedDevices[i].SerialNumber.ToLower() == usbDeviceInfo.Serialnumber.ToLower())
                    {
                        deviceInfo1 = connectedDevices[i];
                        break;
                    }
                }
                if (deviceInfo1 != null)
                {
                    AndroidDeviceManager.getInstance().RemoveDevice(deviceInfo1);
                    if (ARDeviceDisconnectEvent != null)
                    {
                        ARDeviceDisconnectEvent(deviceInfo1);
                    }
                    // Wi-Fi records are identified by ServiceId and USB records by serial number
                    // when the manager is told to disconnect.
                    DisConnection(deviceInfo1.ConnectType == DeviceConnectEnum.WiFi ? deviceInfo1.ServiceId : deviceInfo1.SerialNumber);

                }
                else
                {
                    Trace.TraceInformation("Not exist device connected. connected Count:" + connectedDevices.Count.ToString() + "; Disconnect usb vpid:" + usbDeviceInfo.Vid);
                }
            }
            return true;
        }

        private void deviceMonitor_InstallAdbDriveEvent(string serialNumber, string vpid, bool isUniversal)
        {
            if (ARInstallADBDriveEvent != null)
            {
                string deviceName = _deviceMonitor.GetConnectDeviceName(vpid);
                ARInstallADBDriveEvent(serialNumber, deviceName, vpid, isUniversal);
            }
        }

        /// <summary>
        /// For an unauthorised device the debug-complete event fires before the debug-mode prompt.
        /// The subscriber's bool is returned to the monitor, or false when there is none.
        /// </summary>
        private bool deviceMonitor_OpenDebugModelEvent(string serialNumber, string vpid, bool isUnauthorized, bool isCheckDrive)
        {
            if (isUnauthorized)
            {
                if (AROpenDebugCompleteEvent != null)
                {
                    AROpenDebugCompleteEvent();
                }
            }
            if (AROpenDebugModelEvent != null)
            {
                string deviceName = _deviceMonitor.GetConnectDeviceName(vpid);
                return AROpenDebugModelEvent(deviceName, serialNumber, vpid, isUnauthorized, isCheckDrive);
            }
            return false;
        }

        /// <summary>
        /// Omits level, so subscribers receive the delegate's default of 0.
        /// </summary>
        private void OnConnectErrorEvent(string message, string errorCode)
        {
            if (ARDeviceConnectErrorEvent != null)
            {
                ARDeviceConnectErrorEvent(message, errorCode);
            }
        }

        /// <summary>
        /// Runs as a websocket manager's ConnectStateAction callback. It wraps the status into a
        /// queue item and enqueues it under the manager's lock. EventWait is set only when this
        /// item goes into an empty queue.
        /// </summary>
        private void ConnectStateActionHandler(ARDeviceInfo track, AdWifiConnStatusCode statusCode, DeviceConnectEnum connectEnumType, object par)
        {
            AdConnectMessageQueueStack queueStack = new AdConnectMessageQueueStack();
            queueStack.DeviceInfo = track;
            queueStack.ConnectEnumType = connectEnumType;
            queueStack.StatusCode = statusCode;
            queueStack.Parameter = par;
            lock (_msgQManager.EnQueueMsgLock)
            {
                if (_msgQManager.ConnectMsgMQ.Count == 0)
                {
                    _msgQManager.ConnectMsgMQ.Enqueue(queueStack);
                    _msgQManager.EventWait.Set();
                }
                else
                {
                    _msgQManager.ConnectMsgMQ.Enqueue(queueStack);
                }

            }

        }

        /// <summary>
        /// Handles one dequeued status on a new task, so events raised from here can run off the
        /// caller's thread and at the same time as each other. Disconnect and ConnError,
        /// ADBHandshake, and the four app-status codes are handled; any other status is ignored.
        /// </summary>
        public void ConnectQMsgEvevntMethod(AdConnectMessageQueueStack queueStack)
        {
            Task.Factory.StartNew(() =>
            {
                if (queueStack == null)
                {
                    return;
                }
                var dstTrack = queueStack.DeviceInfo;
                if (queueStack.StatusCode == AdWifiConnStatusCode.Disconnect ||
                    queueStack.StatusCode == AdWifiConnStatusCode.ConnError)
                {

                    // The error is only reported when the item carries a device record; the
                    // message sent is the enum name "NormalError".
                    if (queueStack.StatusCode == AdWifiConnStatusCode.ConnError)
                    {
                        if (queueStack.DeviceInfo != null)
                        {
                            if (ARDeviceConnectErrorEvent != null)
                            {
                                ARDeviceConnectErrorEvent(ErrorEnum.NormalError.ToString(), "RemoveDeviceConnectError");
                            }
                        }
                    }

                    if (queueStack.StatusCode == AdWifiConnStatusCode.Disconnect)
                    {
                        // The record is removed before subscribers hear of the disconnect, so they
                        // no longer find it in the manager.
                        AndroidDeviceManager.getInstance().RemoveDevice(dstTrack);
                        if (ARDeviceDisconnectEvent != null)
                        {
                            ARDeviceDisconnectEvent(dstTrack);
                        }
                    }
                }
                else if (queueStack.StatusCode == AdWifiConnStatusCode.ADBHandshake)
                {
                    // On handshake the device details are fetched over HTTP first, which also
                    // forces ConnectType to USB. If another record with the same ServiceId is on
                    // Wi-Fi, that Wi-Fi session is torn down, removed and announced as
                    // disconnected before this one is announced as connected.
                    ARDeviceInfo getDstDeviceInfo = CreateARDeviceInfo(queueStack.DeviceInfo, queueStack.ConnectEnumType);
                    ARDeviceInfo findDeviceInfo = AndroidDeviceManager.getInstance().FindDeviceByServiceId(getDstDeviceInfo.ServiceId);
                    if (findDeviceInfo != null && findDeviceInfo != getDstDeviceInfo)
                    {
                        if (findDeviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                        {
                            // Inside this Wi-Fi branch the conditional always picks ServiceId.
                            DisConnection(findDeviceInfo.ConnectType == DeviceConnectEnum.WiFi ? findDeviceInfo.ServiceId : findDeviceInfo.SerialNumber);
                            AndroidDeviceManager.getInstance().RemoveDeviceByServiceId(findDeviceInfo);
                            if (ARDeviceDisconnectEvent != null)
                            {
                                ARDeviceDisconnectEvent(findDeviceInfo);
                            }
                            if (ARDeviceConnectedEvent != null)
                                ARDeviceConnectedEvent(getDstDeviceInfo);
                        }
                        else if (findDeviceInfo.ConnectType == DeviceConnectEnum.USB)
                        {
                            if (ARDeviceConnectedEvent != null)
                                ARDeviceConnectedEvent(getDstDeviceInfo);

                        }
                    }
                    else
                    {
                        if (ARDeviceConnectedEvent != null)
                            ARDeviceConnectedEvent(getDstDeviceInfo);
                    }
                }
                else if (queueStack.StatusCode == AdWifiConnStatusCode.ExceptionPhone || queueStack.StatusCode == AdWifiConnStatusCode.TimeOutPhone 
                    || queueStack.StatusCode == AdWifiConnStatusCode.OpenAppStatus || queueStack.StatusCode == AdWifiConnStatusCode.AbnormalStatus)
                {
                    // Convert.ToInt32 yields the enum member's numeric value, which subscribers
                    // receive as statusCode.
                    int statusCode = Convert.ToInt32(queueStack.StatusCode);
                    if (ARAppStatusEvent != null)
                        ARAppStatusEvent(queueStack.DeviceInfo, statusCode);
                }
            });

        }

        /// <summary>
        /// Fills the given record in place and returns the same object. It requests the device-info
        /// URL at the record's IPAddressPort and copies the reply into DeviceBaseData and
        /// DeviceStorage. On a null reply or any exception both end up null. ConnectType is set to
        /// USB in every case.
        /// </summary>
        public ARDeviceInfo CreateARDeviceInfo(ARDeviceInfo deviceInfo, DeviceConnectEnum connectEnumType)
        {
            DeviceBaseInfo deviceBaseInfo = null;
            List<StorageModel> storageModel = null;
            try
            {
                HttpReqNetClientExtend httpreq = new HttpReqNetClientExtend();
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestDeviceInfoURL, deviceInfo.IPAddressPort);
                string deviceRespon = httpreq.RequestHttpData(url, 10000);
                AdHttpRequestDeviceInfoTrack requestDeviceTrack = JsonConvert.DeserializeObject<AdHttpRequestDeviceInfoTrack>(deviceRespon);

                if (requestDeviceTrack != null)
                {
                    deviceBaseInfo = new DeviceBaseInfo();
                    deviceBaseInfo.androidVersion = requestDeviceTrack.androidVersion;
                    deviceBaseInfo.appStore = requestDeviceTrack.appStore;
                    deviceBaseInfo.deviceBrand = requestDeviceTrack.deviceBrand;
                    deviceBaseInfo.deviceModel = requestDeviceTrack.deviceModel;
                    deviceBaseInfo.deviceName = requestDeviceTrack.deviceName;
                    deviceBaseInfo.screenSize = requestDeviceTrack.screenSize;
                    // This overwrites the phone-reported name with the record's current name; it
                    // must run before the record's name is replaced below, or both would hold the
                    // phone's name.
                    deviceBaseInfo.deviceName = deviceInfo.DeviceName;
                    deviceBaseInfo.phoneNumber = deviceInfo.SerialNumber;

                    storageModel = requestDeviceTrack.storageDataList;
                    //设备名称
                    deviceInfo.DeviceName = requestDeviceTrack.deviceName;

                    deviceInfo.subPlatform = requestDeviceTrack.subPlatform;
                }
                else
                {
                    Trace.TraceInformation(string.Format("Get DeviceBaseInfo failed:{0}", deviceRespon));
                }
            }
            catch (Exception ec)
            {
                Trace.TraceError(string.Format("Get DeviceBaseInfo Exception:{0}", ec.StackTrace));
            }
            // Assigned even after a failure, so earlier data on the record is replaced with null.
            deviceInfo.DeviceBaseData = deviceBaseInfo;
            deviceInfo.DeviceStorage = storageModel;
            deviceInfo.ConnectType = DeviceConnectEnum.USB;
            return deviceInfo;
        }
        /// <summary>
        /// Drives install by the codes AdbHelper returns. "0002" skips install. "0000" or "0001"
        /// install the app. Any other check code leaves installAppCode empty, so nothing below
        /// matches and only the trace runs. An install result of "0003" triggers uninstall and one
        /// reinstall, and "0000" ends successfully.
        /// </summary>
        private void InstallOrUpdateApk(ARDeviceInfo deviceInfo, ref bool isInstallApk)
        {
            string packgeStatusCode = AdbHelper.CheckIfAppInstalled(deviceInfo.SerialNumber);
            if (packgeStatusCode == "0002")
            {
                isInstallApk = true;
                return;
            }
            string installAppCode = "";
            if (packgeStatusCode == "0000" || packgeStatusCode == "0001")
            {
                OnConnectMessageEvent("Connecting_Install_Apk");
                installAppCode = AdbHelper.InstallApp(deviceInfo.SerialNumber);
            }

            if (installAppCode == "0003")
            {
                // If uninstall fails the method returns without raising the install-failed event.
                if (!AdbHelper.UnInstallApp(deviceInfo.SerialNumber))
                {
                    Trace.TraceInformation("UnIntall failed.");
                    return;
                }

                OnConnectMessageEvent("Connecting_Install_Apk");
                installAppCode = AdbHelper.InstallApp(deviceInfo.SerialNumber);
            }
            if (installAppCode == "0000")
            {
                isInstallApk = true;
                return;
            }
            if (installAppCode == "INSTALL_FAILED_USER_RESTRICTED" && ARInstallAPKDeniedEvent != null)
            {
                bool agreeInstall = ARInstallAPKDeniedEvent(deviceInfo.DeviceName);
                if (agreeInstall)
                {
                    // Restarts the whole sequence from the installed check, and repeats for as
                    // long as the install stays restricted and the subscriber keeps returning
                    // true.
                    InstallOrUpdateApk(deviceInfo, ref isInstallApk);
                    return;
                }
            }
            if (installAppCode == "DEFAULT" || installAppCode.Contains("INSTALL_"))
            {
                isInstallApk = false;
                if (ARInstallAPKFailedEvent != null)
                {
                    ARInstallAPKFailedEvent();
                }
            }
            // Logs the check code from CheckIfAppInstalled, not the install result.
            Trace.TraceInformation("Install update apk to device, result:" + packgeStatusCode);
        }

        /// <summary>
        /// Stops the app first so it starts afresh, then tries to start it up to four times back to
        /// back with no delay. If every try fails it raises START_APP_FAILED and goes no further.
        /// Otherwise it hands the record to a ServiceManager whose completion event continues at
        /// SocketPrepareCompleteEvent.
        /// </summary>
        private void StartAndroidApp(ARDeviceInfo deviceInfo)
        {
            Trace.TraceInformation("Start android apk service.");
            AdbHelper.stopApp(deviceInfo.SerialNumber);
            bool isStartServce = false;
            OnConnectMessageEvent("Connecting_Start_Apk");
            for (int i = 0; i < 4; i++)
            {

                if (AdbHelper.startApp(deviceInfo.SerialNumber))
                {
                    isStartServce = true;
                    break;
                }
            }
            if (!isStartServce)
            {
                OnConnectErrorEvent("Start AnyTrans for Android Application failed!", "START_APP_FAILED");
                return;
            }

            ServiceManager monitorManager = new ServiceManager(deviceInfo);
            monitorManager.SocketPrepareCompleteEvent += SocketPrepareCompleteEvent;
            monitorManager.WaitServiceSocket();//堵塞监听

        }
        /// <summary>
        /// Continues once the ServiceManager signals. The handler detaches itself first so a repeat
        /// signal from the same manager is not handled twice. It points the record at the app's
        /// loopback HTTP port, then calls CreateDeviceConnectSocket once and up to 15 more times
        /// one second apart, about 15 seconds in all. It stops on 0 (websocket added) or 1 (already
        /// on Wi-Fi).
        /// </summary>
        private void SocketPrepareCompleteEvent(ServiceManager serviceManager)
        {
            if (serviceManager != null)
            {
                serviceManager.SocketPrepareCompleteEvent -= SocketPrepareCompleteEvent;
            }

            Trace.TraceInformation("Start query android device info.");

            ARDeviceInfo deviceInfo = serviceManager.deviceObject;

            SocketFactory.getInstance().SetConnectMode(deviceInfo.SerialNumber, ConnectModeEnum.Usb);
            int monitorDataServPort = SocketFactory.getInstance().GetHttpSocket(deviceInfo.SerialNumber);

            string monitorDataAddress = string.Format("127.0.0.1:{0}", monitorDataServPort);
            deviceInfo.IPAddressPort = monitorDataAddress;

            int res = CreateDeviceConnectSocket(serviceManager, deviceInfo);
            if (res == 0 || res == 1) return;
            for (int i = 0; i < 15; i++)
            {
                System.Threading.Thread.Sleep(1000);
                res = CreateDeviceConnectSocket(serviceManager, deviceInfo);
                if (res == 0 || res == 1) return;
            }
            // CreateDeviceConnectSocket only returns -1, 0 or 1, so this is reached exactly when
            // every attempt returned -1, and "ConnectError" is raised with level 0.
            if (res == -1)
            {
                if (ARDeviceConnectErrorEvent != null)
                {
                    //连接不到host
                    ARDeviceConnectErrorEvent(ErrorEnum.NormalError.ToString(), "ConnectError");
                }
            }
        }
        /// <summary>
        /// Asks the app's /adbconnect endpoint whether it is ready. It returns 1 when the reply's
        /// serviceId belongs to a Wi-Fi record, and 0 after a websocket to the app's separate
        /// websocket port has been added. It returns -1 for no response, a non-OK code, a missing
        /// token or an exception. The early return inside try still runs the finally that closes
        /// the response.
        /// </summary>
        private int CreateDeviceConnectSocket(ServiceManager serviceManager, ARDeviceInfo deviceInfo)
        {
            int res = -1;
            //准备连接通道
            HttpReqNetClient client = new HttpReqNetClient(string.Format("http://{0}/adbconnect", deviceInfo.IPAddressPort), "GET");
            client.ContentType("application/json");
            var responTrack0 = client.GetHttpResponse();
            if (null != responTrack0)
            {
                if (responTrack0.ResponseCode == HttpStatusCode.OK.ToString())
                {
                    try
                    {
                        AndroidHttpWifiResponseTrack androidResponseTrack = JsonConvert.DeserializeObject<AndroidHttpWifiResponseTrack>(responTrack0.ResponseBody);
                        if (androidResponseTrack != null && androidResponseTrack.token != null)
                        {
                            var wifideviceInfo = AndroidDeviceManager.getInstance().FindDeviceByServiceId(androidResponseTrack.serviceId);
                            if (wifideviceInfo != null && wifideviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                            {
                                Trace.TraceInformation("WIFI 1 Connected" + responTrack0.ResponseCode);
                                return 1;
                            }
                            int serverPort = SocketFactory.getInstance().GetWebSocket(deviceInfo.SerialNumber);
                            string ipAddressPort = string.Format("127.0.0.1:{0}", serverPort);

                            // serviceManager.deviceObject is the same record passed in as
                            // deviceInfo by SocketPrepareCompleteEvent, so this sets the ServiceId
                            // that the handshake lookup later relies on.
                            serviceManager.deviceObject.ServiceId = androidResponseTrack.serviceId;
                            Trace.TraceInformation("--------USB Connecte Device Track Info-------");
                            Trace.TraceInformation("version:" + androidResponseTrack.version);
                            Trace.TraceInformation("platform:" + androidResponseTrack.platform);
                            Trace.TraceInformation("deviceName:" + androidResponseTrack.deviceName);
                            Trace.TraceInformation("--------USB Connecte Device Track Info End-------");

                            var soketMan = deviceInfo.soketManager as AdWebSocketManager;
                            // The websocket manager is created and subscribed once per record, so
                            // retries and later reconnects reuse it without attaching
                            // ConnectStateActionHandler again.
                            if (soketMan == null)
                            {
                                deviceInfo.soketManager = new AdWebSocketManager();
                                soketMan = deviceInfo.soketManager as AdWebSocketManager;
                                soketMan.ConnectStateAction += ConnectStateActionHandler;
                            }

                            // Registers the loopback websocket address with this record; status
                            // changes from it then reach the queue through
                            // ConnectStateActionHandler.
                            soketMan.AddWebSocket(ipAddressPort, deviceInfo);

                            Trace.TraceInformation("MonitorData Connected Success:" + responTrack0.ResponseCode);
                            res = 0;
                        }
                    }
                    catch (Exception ec)
                    {
                        Trace.TraceInformation("MonitorData Error:" + responTrack0.ResponseCode + "\n" + ec.ToString());
                    }
                    finally
                    {
                        responTrack0.Close();
                    }

                }
                else
                {
                    responTrack0.Close();
                }
                Trace.TraceInformation("MonitorData httpReq is Failed:" + responTrack0.ResponseCode);
            }
            return res;
        }

        /// <summary>
        /// An empty or null serial is ignored instead of being passed to adb.
        /// </summary>
        public void WakeupDeviceScreen(string serialNumber)
        {
            if (!string.IsNullOrEmpty(serialNumber))
            {
                AdbHelper.Wakeupscreen(serialNumber);
            }
        }

        /// <summary>
        /// deviceId is a ServiceId for Wi-Fi records or a serial number for USB ones, as the
        /// callers choose; an empty id does nothing.
        /// </summary>
        public void DisConnection(string deviceId)
        {
            if (!string.IsNullOrEmpty(deviceId))
            {
                AndroidDeviceManager.getInstance().DisConnected(deviceId);
            }
        }
    }
}
