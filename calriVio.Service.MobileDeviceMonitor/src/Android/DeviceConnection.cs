/*
 * Holds the single process-wide DeviceConnection that owns the USB, WiFi and radar monitors, keeps
 * the list of fully connected devices and turns monitor callbacks into public events. Monitors
 * report through the internal static On... methods, which reach the singleton through Instance.
 * OnDeviceConnecting hands a newly seen device to the monitor for its connection type,
 * OnDeviceConnected stores it and raises DeviceConnectedEvent once per serial, and
 * OnDeviceDisconnected removes it and raises DeviceDisconnectedEvent. After construction
 * ConnectedDevices is read and changed only while _lockAddDevice is held.
 */
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.USB;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Interface.Event;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor.QRCode;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor.Radar;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.PVID;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android
{
    /// <summary>
    /// 设备连接，对外提供的访问类
    /// </summary>
    public class DeviceConnection : LogRecord, IMonitorEvent
    {
        internal const string url_ConnectDevice = "http://{0}/adbconnect";

        #region 属性

        /// <summary>
        /// 实现单例模式
        /// </summary>
        private static DeviceConnection deviceConnection;

        /// <summary>
        /// All three monitors are created together in the constructor but started separately: USB
        /// by StartMontor, WiFi by GetQRCode and radar by StartRadar.
        /// </summary>
        private Monitor.USB.USBMonitor _uSBMonitor;
        private WiFiMonitor _wifiMonitor;
        private RadarMonitor _radarMonitor;
        /// <summary>
        /// Guards ConnectedDevices in every method that reads or changes it, including the static
        /// lookups.
        /// </summary>
        private object _lockAddDevice;

        /// <summary>
        /// 已经连接到电脑上的设备，设备连接成功并正常工作时添加到已连接的设备列表
        /// </summary>
        private List<ConnectModel> ConnectedDevices
        {
            get;
            set;
        }

        #endregion

        #region 事件

        /// <summary>
        /// 端口监控中发生的异常问题，如没有权限或其他情况
        /// 该异常导致监控端口停止工作
        /// </summary>
        public event Func<MonitorErrorType, bool> MonitorErrorEvent;

        /// <summary>
        /// 正在连接中事件
        /// </summary>
        public event Func<ConnectModel, bool> DeviceConnectingEvent;

        /// <summary>
        /// 设备已连接成功事件
        /// </summary>
        public event Action<ConnectModel> DeviceConnectedEvent;

        /// <summary>
        /// 设备断开连接事件
        /// </summary>
        public event Action<ConnectModel> DeviceDisconnectedEvent;

        /// <summary>
        /// 有连接失败的情况发生
        /// </summary>
        public event Func<ConnectErrorModel, bool> DeviceConnectFailedEvent;

        /// <summary>
        ///  连接过程中状态变化的事件通知，该事件属于通知事件
        /// </summary>
        public event Action<ConnectMessageType, ConnectModel> DeviceConnectingMessageEvent;

        /// <summary>
        /// 设备上发生消息通知
        /// </summary>
        public event Action<MessageModel> DeviceMessageEvent;

        /// <summary>
        /// 通过雷达设备扫描到新设备
        /// </summary>
        public event Action<ConnectModel> FindDeviceByRadarEvent;

        #endregion

        /// <summary>
        /// Lock used only for the first creation of the singleton in Instance.
        /// </summary>
        private static object _lockInit = new object();
        /// <summary>
        /// 获取设备的实例
        /// </summary>
        public static DeviceConnection Instance
        {
            get
            {
                // Double-checked creation: the outer null test skips the lock once the instance
                // exists, and the inner test keeps a second thread that waited on _lockInit from
                // building another instance. Every static helper below goes through this property,
                // so the first call to any of them creates the monitors.
                if (deviceConnection == null)
                {
                    lock (_lockInit)
                    {
                        if (deviceConnection == null)
                        {
                            deviceConnection = new DeviceConnection();
                        }
                    }
                }
                return deviceConnection;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to get an object; the monitors are created here
        /// but not started.
        /// </summary>
        private DeviceConnection()
        {
            ConnectedDevices = new List<ConnectModel>();
            _lockAddDevice = new object();
            _uSBMonitor = new Monitor.USB.USBMonitor();
            _wifiMonitor = new WiFiMonitor();
            _radarMonitor = new RadarMonitor();
        }

        /// <summary>
        /// 开始监控
        /// </summary>
        public void StartMontor()
        {
            _uSBMonitor.StartMonitor();
        }

        /// <summary>
        /// 获取二维码的字节数组，并开启WIFI设备监控
        /// </summary>
        /// <returns></returns>
        public byte[] GetQRCode()
        {
            // Each call starts the WiFi monitor before its QRCode bytes are read and returned.
            _wifiMonitor.StartMonitor();
            return _wifiMonitor.QRCode;
        }

        /// <summary>
        /// 开始扫描
        /// </summary>
        public void StartRadar()
        {
            _radarMonitor.StartMonitor();
        }

        /// <summary>
        /// 停止扫描
        /// </summary>
        public void StopRadar()
        {
            _radarMonitor.StopMonitor();
        }

        /// <summary>
        /// 当端口监控发生异常时，通知该事件
        /// </summary>
        /// <param name="errorType"></param>
        /// <returns></returns>
        internal static bool OnMonitorErrorEvent(MonitorErrorType errorType)
        {
            // Returns false when nobody subscribes. With several subscribers, a multicast Func
            // returns only the last handler's result.
            if (Instance.MonitorErrorEvent == null)
            {
                return false;
            }
            return Instance.MonitorErrorEvent(errorType);
        }

        /// <summary>
        /// 当扫描到新的设备时，通知该事件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        internal static bool OnDeviceConnecting(ConnectModel model)
        {
            if (model == null)
            {
                return false;
            }
            // The device is first handed synchronously to the matching monitor by
            // HandingConnectingEvent. DeviceConnectingEvent is raised only if that accepts it, and
            // it runs on a thread-pool task so the monitor's thread does not wait on subscribers;
            // its return value is discarded. The bool returned here reflects only
            // HandingConnectingEvent.
            if (Instance.HandingConnectingEvent(model))
            {
                Task.Factory.StartNew(() =>
                {
                    Instance.DeviceConnectingEvent?.Invoke(model);
                });
                return true;
            }
            return false;
        }

        /// <summary>
        /// 连接过程中发生消息推送
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="device"></param>
        internal static void OnDeviceConnectingMessage(ConnectMessageType msgType, ConnectModel device)
        {
            // Raised synchronously on the caller's thread, unlike DeviceConnectingEvent.
            Instance.DeviceConnectingMessageEvent?.Invoke(msgType, device);
        }

        /// <summary>
        /// 当设备连接成功并可以开始工作的情况，通过该事件进行通知
        /// </summary>
        /// <param name="model"></param>
        internal static void OnDeviceConnected(ConnectModel model)
        {
            if (model == null)
            {
                return;
            }
            var device = model;
            bool isNewDevice = false;
            // The serial is matched ignoring case. On a match the stored entry is updated in place
            // and the incoming model is not added: a stored "abc1" receiving "ABC1" keeps one
            // entry, whose SerialNumber becomes "ABC1". Either way VPid is rebuilt, so Vid "AAAA"
            // and Pid "BBBB" give "AAAA&BBBB".
            lock (Instance._lockAddDevice)
            {
                // Both serial numbers must be non-null, since ToLower on a null string throws.
                device = Instance.ConnectedDevices.FirstOrDefault(p => p.SerialNumber.ToLower() == model.SerialNumber.ToLower());
                if (device == null)
                {
                    isNewDevice = true;
                    device = model;
                    Instance.ConnectedDevices.Add(model);

                }
                device.SerialNumber = model.SerialNumber;
                device.VPid = device.Vid +"&"+device.Pid;
                // Only a ConnectedType.USB device with no name gets one looked up from its VID,
                // and an existing name is never overwritten.
                if (device.ConnectType == ConnectedType.USB && string.IsNullOrEmpty(device.DeviceName))
                {
                    device.DeviceName = PVIDTool.Instance.GetDeviceNameByVID(device.Vid);
                }
            }
            // Raised outside the lock and only for a serial not already stored, so repeated
            // connects of one device raise it once, carrying the model passed in.
            if (isNewDevice)
            {
                Instance.DeviceConnectedEvent?.Invoke(model);
            }
        }

        /// <summary>
        /// 当设备连接失败时，通过该事件进定义
        /// </summary>
        /// <param name="errorModel"></param>
        /// <returns></returns>
        internal static bool OnDeviceConnectFailed(ConnectErrorModel errorModel)
        {
            // False when no handler is attached; otherwise the last handler's result.
            if (Instance.DeviceConnectFailedEvent != null)
            {
                return Instance.DeviceConnectFailedEvent(errorModel);
            }
            return false;
        }

        /// <summary>
        /// 有设备消息推送
        /// </summary>
        /// <param name="msg"></param>
        internal static void OnDeviceMessageEvent(MessageModel msg)
        {
            Instance.DeviceMessageEvent?.Invoke(msg);
        }


        /// <summary>
        /// 雷达发现设备
        /// </summary>
        /// <param name="model"></param>
        internal static void OnFindDeviceByRadar(ConnectModel model)
        {
            Instance.FindDeviceByRadarEvent?.Invoke(model);
        }

        #region 移除设备

        /// <summary>
        /// 断开某个设备
        /// </summary>
        /// <param name="model"></param>
        internal static void OnDeviceDisconnected(ConnectModel model)
        {
            // The event is raised only when RemoveDevice found and removed the device, so a second
            // disconnect of the same serial raises nothing. By then RemoveDevice has copied the
            // stored name and serial into model.
            if (RemoveDevice(model))
            {
                Instance.DeviceDisconnectedEvent?.Invoke(model);
            }
        }



        #endregion



        #region 处理从监控到的设备信息
        /// <summary>
        /// 针对监控到的设备进行处理
        /// </summary>
        /// <param name="model"></param>
        private bool HandingConnectingEvent(ConnectModel model)
        {
            // Returns true when the device is accepted for further handling. An Online device goes
            // to the monitor matching ConnectBy, and that monitor's result is returned; an Online
            // device with any other ConnectBy gives false.
            if (model == null)
            {
                return false;
            }
            bool isUSB = false;
            // A device without a serial number is rejected after a warning, because every later
            // lookup keys on SerialNumber.
            if (string.IsNullOrEmpty(model?.SerialNumber))
            {
                WriteWarning("connecting device's number is empty");
                return false;
            }
            switch (model.Status)
            {
                case DeviceStatus.Online:
                    {
                        if (model.ConnectBy == ConnectedByType.USB)//USB连接的情况
                        {
                            isUSB = _uSBMonitor.HandlingConnectingEvent(model);
                        }
                        else if (model.ConnectBy == ConnectedByType.WiFi)//WIFI连接的情况
                        {
                            isUSB = _wifiMonitor.HandlingConnectingEvent(model);
                        }
                        else if (model.ConnectBy == ConnectedByType.Radar)//通过雷达连接的设备时
                        {
                            isUSB = _radarMonitor.HandlingConnectingEvent(model);
                        }

                    }
                    break;
                // Fastboot and recovery devices always return true. Only a USB one is passed to
                // WaitDeviceConnected, together with its Vid, Pid and serial.
                case DeviceStatus.FastbootMode:
                case DeviceStatus.RecoveryMode:
                    {
                        //进入非正常的工作状态，判断是USB连接还是WIFI进入
                        if (model.ConnectBy == ConnectedByType.USB)
                        {
                            _uSBMonitor.WaitDeviceConnected(model.Vid, model.Pid, model.SerialNumber, false);
                        }
                        return true;
                    }
            }
            //情况状态的处理
            if (model.Status == DeviceStatus.Unauthorized)
            {
                // An Unauthorized device is accepted without any monitor call. Any status not
                // handled above leaves the result false.
                isUSB = true;
            }
            return isUSB;
        }
        #endregion



        #region 静态方法


        /// <summary>
        /// 通过serviceID的方式获取一个已连接的设备
        /// </summary>
        /// <param name="serviceID"></param>
        /// <returns></returns>
        public static ConnectModel GetDeviceByServiceID(string serviceID)
        {
            if (string.IsNullOrEmpty(serviceID))
            {
                return null;
            }
            // Exact, case-sensitive match made while the lock is held; the stored instance itself
            // is returned.
            lock (Instance._lockAddDevice)
            {
                return Instance.ConnectedDevices.FirstOrDefault(p => p.ServiceId == serviceID);
            }
        }

        /// <summary>
        /// 通过序列号的方式获取一个已连接的设备
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static ConnectModel GetDeviceBySerialNumber(string serialNumber)
        {
            if (string.IsNullOrEmpty(serialNumber))
            {
                return null;
            }
            lock (Instance._lockAddDevice)
            {
                return Instance.ConnectedDevices.FirstOrDefault(p => p.SerialNumber == serialNumber);
            }
        }

        /// <summary>
        /// 通过IP地址的方式获取一个已连接的设备
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static ConnectModel GetDeviceByIPAddress(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress))
            {
                return null;
            }
            lock (Instance._lockAddDevice)
            {
                return Instance.ConnectedDevices.FirstOrDefault(p => p.IPAddressPort == ipAddress);
            }
        }

        /// <summary>
        /// 连接某设备
        /// </summary>
        /// <param name="device"></param>
        public static void ConnectDeviceByRadar(ConnectModel device)
        {
            // Only a model marked Radar is taken. The connection attempt runs through
            // OnDeviceConnecting on a thread-pool task, so this returns at once and the caller
            // never learns whether the device was accepted.
            if (device == null || device.ConnectBy != ConnectedByType.Radar)
            {
                return;
            }

            Task.Factory.StartNew(() =>
              {
                  OnDeviceConnecting(device);
              });
        }

        /// <summary>
        /// 从已成功连接的设备列表中删除某个设备
        /// </summary>
        /// <param name="device"></param>
        internal static bool RemoveDevice(ConnectModel device)
        {
            bool isRemove = false;
            lock (Instance._lockAddDevice)
            {
                // The match ignores case, and device and its SerialNumber must be non-null. On a
                // hit the stored entry is marked unavailable, and its DeviceName and SerialNumber
                // are copied into the caller's model so that the disconnect event reports the
                // stored values. The entry then leaves the list. Returns false when no entry
                // matches.
                var oldModel = Instance.ConnectedDevices.FirstOrDefault(p => p.SerialNumber.ToUpper() == device.SerialNumber.ToUpper());
                if (oldModel != null)
                {
                    oldModel.IsAvailable = false;
                    device.DeviceName = oldModel.DeviceName;
                    device.SerialNumber = oldModel.SerialNumber;
                    Instance.ConnectedDevices.Remove(oldModel);
                    isRemove = true;
                }
            }
            return isRemove;
        }

      
        /// <summary>
        /// 断开某个已连接设备的连接
        /// </summary>
        /// <param name="deviceNumber"></param>
        public static void DisconnectActived(string deviceNumber)
        {
            lock (Instance._lockAddDevice)
            {
                // deviceNumber must be non-null, and matching ignores case. Nothing happens when
                // the serial is unknown or the device has no socket manager. DisConnected is
                // called while the lock is held, and the entry is not removed from
                // ConnectedDevices here.
                var device = Instance.ConnectedDevices.FirstOrDefault(p => p.SerialNumber.ToLower() == deviceNumber.ToLower());
                if (device == null)
                    return;
                var soketManager = device.soketManager;
                if (soketManager == null)
                    return;

                soketManager.DisConnected();
                
            }

        }

        public  void DisconnectAllDevices()
        {
            // Works on the singleton's list. Null entries and entries without a socket manager are
            // skipped, and the list itself is left unchanged.
            lock (Instance._lockAddDevice)
            {
                foreach (var connectedDevice in Instance.ConnectedDevices)
                {
                    connectedDevice?.soketManager?.DisConnected();
                }
            }
        }

       
        /// <summary>
        /// 设备是否已经连接
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        internal static bool IsConnected(ConnectModel model)
        {
            lock (Instance._lockAddDevice)
            {
                // Unlike the matching in OnDeviceConnected and RemoveDevice, this match is
                // case-sensitive, so "abc" and "ABC" count as different devices here.
                return Instance.ConnectedDevices.FirstOrDefault(p => p.SerialNumber == model.SerialNumber) != null;
            }
        }

        #endregion

    }
}
