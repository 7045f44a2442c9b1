/*
 * Single entry point that starts the iOS and Android monitors, re-raises their connecting,
 * connected, failed and disconnect notifications as its own events tagged with
 * ConnectedDeviceType, and looks connected phones up as DeviceBox objects.
 * InitializeDevceiConnection must run before any lookup, because GetDevice, DisConnectDevice and
 * the Android helpers use the monitor fields it creates. For Android phones reached by ip:port it
 * also resolves the device, checks reachability, retries the socket connection and repeats a
 * permission check, letting the caller decide through callbacks whether to keep trying.
 */
using calriVio.AndroidCore.Android.Model;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CPod;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.DeviceInfrastructure.Android;
using calriVio.DeviceInfrastructure.Android.Models;
using calriVio.DeviceInfrastructure.Apple;
using calriVio.DeviceInfrastructure.Enums;
using calriVio.DeviceInfrastructure.Events;
using calriVio.Utilities.ThreadInvoke;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace calriVio.DeviceConnectionManage
{
    public class DeviceManager
    {
        #region devices

        private AppleDevice _appleDevice;
        private AndroidDevice _androidDevice;
        private static DeviceManager _deviceManage;
        /// <summary>
        /// When true, iOS trust requests are accepted without asking TrustDevice subscribers; the
        /// handler sets it back to false after every request it forwards.
        /// </summary>
        private bool isOpenPasswordOrTrust = false;
        #endregion
        public event Action<ConnectedDeviceType, object> ConnectingEvent;
        public event Action<ConnectedDeviceType, object> ConnectFailedEvent;
        public event Action<ConnectedDeviceType, string> ConnectedEvent;
        public event Action<ConnectedDeviceType, string> DisconnectEvent;
        /// <summary>
        /// Asked when an iPhone needs trust confirmation; with several subscribers only the last
        /// one's return value counts, and no subscriber means the request is declined.
        /// </summary>
        public event Func<DeviceEventArgs, bool> TrustDevice;
        public event Action<ConnectedDeviceType> InstalliTunesEvent;
        public event Action<ConnectedDeviceType> LowiTunesEvent;

        #region constructor
        private static object _lockInit = new object();
        /// <summary>
        /// Created lazily under _lockInit, so concurrent first calls share one instance.
        /// </summary>
        public static DeviceManager Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (_deviceManage == null)
                    {
                        _deviceManage = new DeviceManager();
                    }
                    return _deviceManage;
                }
            }
        }
        private DeviceManager()
        {

        }

        /// <summary>
        /// Starts the iOS monitor, then the Android one, each through FunctionInvoke.InvokeByThread
        /// with a named task and an error callback that traces failures; _appleDevice and
        /// _androidDevice exist only once those tasks have run.
        /// </summary>
        public void InitializeDevceiConnection(IntPtr winHandle)
        {
            InitializeiOSDevceiConnection(winHandle);
            InitializeAndroidDevceiConnection(winHandle);
        }
        #endregion

        #region IOS

        private void InitializeiOSDevceiConnection(IntPtr winHandle)
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                int errorCode = 0;
                // Handlers are wired before StartMonitorDevice so no notification raised during
                // start-up is lost.
                _appleDevice = new AppleDevice();
                _appleDevice.Connecting += _appleDevice_DeviceConnecting;
                _appleDevice.ConnectionFailed += _appleDevice_DeviceConnectFailed;
                _appleDevice.Disconnect += _appleDevice_DeviceDisConnected;
                _appleDevice.ConnectionSuccessed += _appleDevice_DeviceConnected;
                _appleDevice.TrustDevice += _appleDevice_TrustDevice;

                var result = _appleDevice.StartMonitorDevice(winHandle, out errorCode);
                // Only a failed start with error code -2 raises InstalliTunesEvent; any other
                // failure gets no event here.
                if (!result && errorCode == -2)
                {
                    InstalliTunesEvent?.Invoke(ConnectedDeviceType.iOS);
                }
            },
            "MonitorIOSConnection",
            true,
            error =>
            {
                Trace.TraceError("MonitorIOSConnection fialed: " + error);
            });
        }

        /// <summary>
        /// Needs the iOS monitor that InitializeDevceiConnection creates.
        /// </summary>
        public void ReleaseMonitor()
        {
            _appleDevice.ReleaseMonitor();
        }

        private bool _appleDevice_TrustDevice(DeviceEventArgs arg)
        {
            if (this.isOpenPasswordOrTrust)
            {
                return true;
            }
            // A null result, meaning no subscriber, is treated as not trusted.
            bool? result = TrustDevice?.Invoke(arg);
            this.isOpenPasswordOrTrust = false;

            return result == true;
        }

        private void _appleDevice_DeviceConnected(object sender, DeviceEventArgs e)
        {
            ConnectedEvent?.Invoke(ConnectedDeviceType.iOS, e.DeviceID);
        }

        private void _appleDevice_DeviceDisConnected(object sender, DeviceEventArgs e)
        {
            DisconnectEvent?.Invoke(ConnectedDeviceType.iOS, e.DeviceID);
        }

        private void _appleDevice_DeviceConnectFailed(object sender, ErrorEventArgs e)
        {
            // A NeedLowerVersion failure raises LowiTunesEvent instead of ConnectFailedEvent,
            // never both; other iOS failures pass the sender, whereas Android failures pass the
            // error arguments.
            if (e.DeviceConnectFailedEnum == DeviceConnectFailedEnum.NeedLowerVersion)
            {
                this.LowiTunesEvent?.Invoke(ConnectedDeviceType.iOS);
                return;
            }
            ConnectFailedEvent?.Invoke(ConnectedDeviceType.iOS, sender);
        }

        private void _appleDevice_DeviceConnecting(object sender, EventArgs e)
        {
            ConnectingEvent?.Invoke(ConnectedDeviceType.iOS, sender);
        }

        /// <summary>
        /// iOS设备是否需要输入passcode
        /// </summary>
        public bool IsNeedInputDevicePasscode(string deviceNumber)
        {
            // Any missing link in the chain, such as an unknown id or no IPod, makes the result
            // null, which counts as false.
            if (GetDevice(deviceNumber)?.IPod?.iPhoneObject.IsCheckInputPass() != true)
            {
                return false;
            }
            return true;
        }

        public bool IsOpenFindMyiPhone(string deviceNumber)
        {
            if (GetDevice(deviceNumber)?.IPod?.iPhoneObject.IsOpenFindMyDevice() != true)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Android
        private void InitializeAndroidDevceiConnection(IntPtr winHandle)
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                int errorCode = 0;
                _androidDevice = new AndroidDevice();
                _androidDevice.Connecting += AndroidDevice_DeviceConnecting;
                _androidDevice.ConnectionFailed += AndroidDevice_DeviceConnectFailed;
                _androidDevice.Disconnect += AndroidDevice_DeviceDisConnected;
                _androidDevice.ConnectionSuccessed += AndroidDevice_DeviceConnected;

                var result = _androidDevice.StartMonitorDevice(winHandle, out errorCode);

            },
            "MonitorAndroidConnection",
            error =>
            {
                Trace.TraceError("MonitorAndroidConnection fialed: " + error);
            });
        }

        public void DisConnectAllDevices()
        {
            try
            {
                // Each device is disconnected by serial number, but DisConnectDevice only acts on
                // ids the Android monitor resolves; an exception from any device stops the rest
                // and is logged as a warning.
                this.GetAllDevices().ForEach(I => { this.DisConnectDevice(I?.SerialNumber); });

            }
            catch (Exception ex)
            {
                Trace.TraceWarning("DisConnect all android devices failed:" + ex.Message);
            }
        }

        public void DisConnectDevice(string deviceId)
        {
            // An id the Android monitor does not know gives null, and the call does nothing.
            AndroidDeviceInfo deviceInfo = _androidDevice.GetDeviceInfo(deviceId);
            if (deviceInfo != null)
            {
                _androidDevice.DisconnectDevice(deviceInfo);
            }
        }
        #endregion

        #region Devices
        /// <summary>
        /// Android is tried first, so an id known to both monitors resolves as Android; an id known
        /// to neither still returns a box, never null, with the default type and no device.
        /// </summary>
        public DeviceBox GetDevice(string deviceId)
        {
            DeviceBox deviceBox = new DeviceBox();
            AndroidDeviceInfo androidDevice = _androidDevice.GetDeviceInfo(deviceId);
            if (androidDevice != null)
            {
                deviceBox.AndroidDevice = androidDevice;
                deviceBox.Type = ConnectedDeviceType.Android;
                return deviceBox;
            }

            IPod ipod = CIPodManager.getInstance().GetCIPodByKey(deviceId);
            if (ipod != null)
            {
                deviceBox.IPod = ipod;
                deviceBox.Type = ConnectedDeviceType.iOS;
            }
            return deviceBox;
        }

        /// <summary>
        /// iOS devices come first in the list, then Android; a null list from either source is
        /// skipped.
        /// </summary>
        public List<DeviceBox> GetAllDevices()
        {
            List<DeviceBox> deviceBoxes = new List<DeviceBox>();
            CIPodManager.getInstance().GetAllCIPod()?.ForEach(ipod =>
            {
                deviceBoxes.Add(new DeviceBox { Type = ConnectedDeviceType.iOS, IPod = ipod });
            });

            _androidDevice?.GetDeviceInfos()?.ForEach(android =>
            {
                deviceBoxes.Add(new DeviceBox { Type = ConnectedDeviceType.Android, AndroidDevice = android });
            });

            return deviceBoxes;
        }

        public string GetAndroidIpAdress(string deviceId)
        {
            return _androidDevice.GetIPAddress(deviceId);
        }
        #endregion

        #region Android
        private void AndroidDevice_DeviceConnected(object sender, DeviceEventArgs e)
        {
            ConnectedEvent?.Invoke(ConnectedDeviceType.Android, e.DeviceID);
        }

        private void AndroidDevice_DeviceDisConnected(object sender, DeviceEventArgs e)
        {
            DisconnectEvent?.Invoke(ConnectedDeviceType.Android, e.DeviceID);
        }

        private void AndroidDevice_DeviceConnectFailed(object sender, ErrorEventArgs e)
        {
            ConnectFailedEvent?.Invoke(ConnectedDeviceType.Android, e);
        }

        private void AndroidDevice_DeviceConnecting(object sender, EventArgs e)
        {
            ConnectingEvent?.Invoke(ConnectedDeviceType.Android, sender);
        }

        /// <summary>
        /// 检查设备权限
        /// </summary>
        /// <returns>true：表示已经通过了权限检查 ，false：表示没有权限</returns>
        public bool CheckDevicePermission(string ip, Func<int, string, bool> callback)
        {
            // Passed to TryConnect as its wait time in both retry paths.
            int waitTime = 4000;

            ARDeviceInfo rd = FindDeviceByDeviceIPAddressPort(ip);
            if (rd == null)
            {
                return false;
            }

            bool rtn = false;
            // Status codes from CheckDeviceStatus: 1 connected, 0 disconnected, -2 network problem
            // or device not found.
            int status = CheckDeviceStatus(ip);
            if (status == 1)//连接上
            {
                rtn = true;
            }
            // A TCP device with any status other than 0 is treated as connected even when the
            // retry fails; a TCP device at status 0 falls into the Wi-Fi branch.
            if (rd.ConnectType == DeviceConnectEnum.TCP && status != 0)//TCP端口
            {
                if (status != 1)
                {
                    TryConnect(ip, waitTime);
                }

                status = 1;
                rtn = true;
            }
            //wifi
            else if (status != 1)
            {
                // For Wi-Fi the caller is told the status and ip before one retry, and the
                // callback's return value is ignored; for example status -2 calls callback(-2,
                // ip), then TryConnect(ip, 4000), and rtn becomes true only if the recheck below
                // returns 1.
                if (callback != null)
                {
                    callback.Invoke(status, ip);
                }
                TryConnect(ip, waitTime);
            }

            // Status is read again after any retry, so a successful reconnect makes rtn true.
            if (CheckDeviceStatus(ip) == 1)
            {
                rtn = true;
            }

            if (rtn)
            {
                // Reachability alone does not decide the result; the permission loop has the final
                // say.
                rtn = CheckDevicePermission(rd, callback);
            }

            return rtn;
        }

        /// <summary>
        /// 尝试连接
        /// </summary>
        /// <param name="iPAddressPort"> ip:port</param>
        /// <param name="waitTime">连接超时等待时间</param>
        public bool TryConnect(string iPAddressPort, int waitTime)
        {
            bool result = false;
            // Returns true when the device's socket manager is an IWSOperate that was already
            // connected or connects within waitTime; an unknown address or another socket type
            // gives false.
            ARDeviceInfo device = FindDeviceByDeviceIPAddressPort(iPAddressPort);
            if (device == null) return result;
            var wsOperate = device.soketManager as AndroidCore.Android.Interface.IWSOperate;
            if (wsOperate != null && !wsOperate.IsConnected())
            {
                wsOperate.TryConnect(waitTime);
                if (wsOperate.IsConnected())
                {
                    result = true;
                }
            }
            else if (wsOperate?.IsConnected() == true)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 获取设备的连接状态值
        /// </summary>
        /// <param name="iPAddressPort">设备IP</param>
        /// <returns>1：连接上， 0:断开连接 -2：网路问题</returns>
        public int CheckDeviceStatus(string iPAddressPort)
        {
            // -2 is also returned when no device matches or its socket manager is not an
            // IWSOperate, so callers cannot tell those cases from a network problem.
            int status = -2;

            ARDeviceInfo device = FindDeviceByDeviceIPAddressPort(iPAddressPort);

            if (device != null)
            {
                var wsOperate = device.soketManager as AndroidCore.Android.Interface.IWSOperate;

                if (wsOperate != null)
                {
                    status = wsOperate.IsSameNet(device.IPAddressPort);
                }

            }
            return status;
        }

        /// <summary>
        /// 根据IP地址寻找设备
        /// </summary>
        public ARDeviceInfo FindDeviceByDeviceIPAddressPort(string iPAddressPort)
        {
            var list = _androidDevice.GetDeviceInfos();
            // An empty address or no Android devices returns null without searching.
            if (list == null || list.Count == 0 || String.IsNullOrEmpty(iPAddressPort))
            {
                return null;
            }

            ARDeviceInfo aR_Device = null;

            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Matching ignores case and takes the first device whose IPAddressPort equals
                    // the argument; a device with no address never matches.
                    string ipPort = list[i].ARDeviceInfo.IPAddressPort != null ? list[i].ARDeviceInfo.IPAddressPort.ToLower() : "";
                    string address = iPAddressPort.ToLower();
                    if (ipPort == address)
                    {
                        aR_Device = list[i].ARDeviceInfo;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and null is returned, since the loop breaks as soon as a
                // match is stored.
                Trace.TraceError("Find device exception:" + ex.Message);
            }
            return aR_Device;
        }

        private bool CheckDevicePermission(ARDeviceInfo aRDevice, Func<int, string, bool> callBack)
        {
            bool rtn = false;
            if (aRDevice != null)
            {
                // 0 means granted; any other value, including -1 from a failed request, asks the
                // caller through callBack(-10, address) whether to check again, and the recursion
                // goes on for as long as the caller returns true.
                int pStatus = StartCheckDevicePermission(aRDevice.IPAddressPort);
                if (pStatus != 0)
                {
                    bool isContinue = callBack?.Invoke(-10, aRDevice.IPAddressPort) == true;
                    if (isContinue)
                    {
                        rtn = CheckDevicePermission(aRDevice, callBack);
                    }
                }
                else
                {
                    rtn = true;
                }
            }

            return rtn;
        }

        private int StartCheckDevicePermission(string iPAddressPort)
        {
            // -1 marks a request that threw, so it counts as not granted.
            int result = -1;
            try
            {
                result = new Core.AndroidSupport.Communicate.Permission.HttpGrantedPermission(iPAddressPort).CheckDevicePermisson();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
            return result;
        }

        #endregion

        #region Android Other
        public void RequestInstallAPK(string targetNumber)
        {
            // A null id or a non-Android box passes a null address to InstallRestoredApk.
            Core.AndroidSupport.Communicate.HttpSendActionToDevice.InstallRestoredApk(GetDevice(targetNumber)?.AndroidDevice?.IpAddressPort);
        }


        /// <summary>
        /// 进入 应用 页面
        /// </summary>
        public void EnterAndroidApplicationInfo(string deviceIp)
        {
            // deviceIp goes to the device unchanged; it is not looked up or checked here.
            Core.AndroidSupport.Communicate.HttpSendActionToDevice.SendSwitchAPPSettingView(deviceIp);
        }
        #endregion
    }
}
