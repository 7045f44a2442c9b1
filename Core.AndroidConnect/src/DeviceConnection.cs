/*
 * Runs Android USB monitoring as one lazily created shared instance. StartMonitor first checks the
 * adb tool, then routes the System.Management watcher's insert and remove events into DeviceInsert
 * and DeviceRemove, which report VID, PID and serial. Each insert gets a brand and brand type and
 * goes to USBConnectService, whose connected, failed, message and disconnect events are passed out
 * through this class's public events. A one-off scan at the end of StartMonitor takes the same
 * insert path for phones that were already plugged in.
 */
using Core.AndroidConnect.USB;
using Core.AndroidConnect.USB.Brand;
using Core.AndroidConnect.USB.Connnect;
using Core.AndroidConnect.USB.UsbWatcher;
using calriVio.AndroidCore.Android;
using calriVio.AndroidCore.Android.ApkTool;
using calriVio.AndroidCore.Android.Model;
using calriVio.DeviceInfrastructure.Enums;
using Project.AndroidData.Connect;
using Project.AndroidData.Connect.Enums;
using Project.AndroidData.Enums;
using System;
using System.Diagnostics;

namespace Core.AndroidConnect
{
    public class DeviceConnection
    {
        public bool FlashMode { get; set; }

        /// <summary>
        /// The handler's bool is returned by OnMonitorErrorEvent, but StartMonitor ignores it. With
        /// several subscribers, Invoke returns only the last one's result.
        /// </summary>
        public event Func<DeviceConnectFailedEnum, bool> MonitorErrorEvent;
     
        public event Action<ConnectMessageType, AdbDevice> DeviceConnectingMessageEvent;

        public event Action<ARDeviceInfo> USBDeviceConnectingEvent;

        public event Action<ARDeviceInfo> USBDeviceConnectedEvent;

        public event Action<WifiDevice> WIFIDeviceConnectedEvent;

        public event Action<ARDeviceInfo> DeviceDisconnectedEvent;

        public event Action<ARDeviceInfo> UsbDeviceDisconnectedEvent;

        /// <summary>
        /// Needs a subscriber before any connection attempt, because OnDeviceConnectFailed invokes
        /// it without a null check. Its bool result goes back to USBConnectService.
        /// </summary>
        public event Func<AdbDevice, DeviceConnectFailedEnum, bool> DeviceConnectFailedEvent;
    
     
        private static object _lockInit = new object();

  
        private static DeviceConnection deviceConnection;
        /// <summary>
        /// The outer null check skips the lock once the instance exists. The inner check stops two
        /// threads that both saw null from each creating an instance.
        /// </summary>
        public static DeviceConnection Instance {
            get {
                if (deviceConnection == null) {
                    lock (_lockInit) {
                        if (deviceConnection == null) {
                            deviceConnection = new DeviceConnection();
                        }
                    }
                }
                return deviceConnection;
            }
        }

        /// <summary>
        /// Static, so other classes in the assembly can raise it through Instance. Returns false
        /// when nobody is subscribed.
        /// </summary>
        internal static bool OnMonitorErrorEvent(DeviceConnectFailedEnum errorType) {
            if (Instance.MonitorErrorEvent != null) {
                return Instance.MonitorErrorEvent.Invoke(errorType);
            }
            return false;
        }

        internal static void OnDeviceConnectingMessage(ConnectMessageType msgType, AdbDevice device) {
            Instance.DeviceConnectingMessageEvent?.Invoke(msgType, device);
        }

        private void OnDeviceDisconnected(AdbDevice model) {
            // Only the serial number is carried, and ConnectType is ERROR (disconnected) whatever the link was.
            var deviceInfo = new ARDeviceInfo() {
                SerialNumber = model.SerialNumber,
                ConnectType = DeviceConnectEnum.ERROR
            };
            DeviceDisconnectedEvent?.Invoke(deviceInfo);
        }

        private void OnUsbDeviceDisconnected(AdbDevice model) {
            var deviceInfo = new ARDeviceInfo() {
                SerialNumber = model.SerialNumber,
                ConnectType = DeviceConnectEnum.ERROR
            };
            DeviceDisconnectedEvent?.Invoke(deviceInfo);
            UsbDeviceDisconnectedEvent?.Invoke(deviceInfo);
        }

        private bool OnDeviceConnectFailed(AdbDevice adbDevice, DeviceConnectFailedEnum errorModel) {
            return DeviceConnectFailedEvent.Invoke(adbDevice, errorModel);
        }

        #region START MONITOR
        public void StartMonitor() {  
            //check adb.
            int checkCode = ApkHelper.CheckApkAvailable(ApkEnum.adb);
            // -1 maps to AdbNotExit and -2 to OtherDebug. Any other code continues. On either
            // failure nothing is created, so no later events fire and the service fields stay
            // null.
            if (checkCode == -1) {
                OnMonitorErrorEvent(DeviceConnectFailedEnum.AdbNotExit);
                return;
            }
            else if (checkCode == -2) {
                OnMonitorErrorEvent(DeviceConnectFailedEnum.OtherDebug);
                return;
            }
            usbWatcherService = new UsbWatcherService();
            usbWatcherService.USBInsertEvent += UsbWatcherService_USBInsertEvent;
            usbWatcherService.USBRemoveEvent += UsbWatcherService_USBRemoveEvent;
            usbWatcherService.MonitorErrorEvent += UsbWatcherService_MonitorErrorEvent;
            usbWatcherService.RegisterWatcher();

            deviceInsert = new DeviceInsert();
            deviceInsert.ConnectDeviceEvent += DeviceInsert_ConnectDeviceEvent;
            deviceInsert.USBDeviceConnectingEvent += DeviceInsert_USBDeviceConnectingEvent;

            deviceRemove = new DeviceRemove();
            deviceRemove.DeviceDisconnectedEvent += DeviceRemove_DeviceDisconnectedEvent;
            deviceRemove.UsbDeviceDisconnectedEvent += DeviceRemove_UsbDeviceDisconnectedEvent;

            // The connect service gets the same watcher instance whose per-serial flags the insert
            // and remove handlers set.
            usbConnectService = new USBConnectService(usbWatcherService);
            usbConnectService.DeviceConnectedEvent += ConnectService_DeviceConnectedEvent;
            usbConnectService.DeviceConnectFailedEvent += ConnectService_DeviceConnectFailedEvent;
            usbConnectService.DeviceConnectingMessageEvent += ConnectService_DeviceConnectingMessageEvent;
            usbConnectService.DeviceDisconnectedEvent += ConnectService_DeviceDisconnectedEvent;
            usbConnectService.MonitorErrorEvent += UsbWatcherService_MonitorErrorEvent;

            // Runs last so that usbWatcherService and usbConnectService, both used by the insert
            // path, already exist.
            GetFirstConnectDevice();
        }

        private void UsbWatcherService_MonitorErrorEvent(DeviceConnectFailedEnum connectErrorType) {
            OnMonitorErrorEvent(connectErrorType);
        }

        private void ConnectService_DeviceDisconnectedEvent(AdbDevice adbDevice) {
            OnDeviceDisconnected(adbDevice);
        }

        private void ConnectService_DeviceConnectingMessageEvent(ConnectMessageType messageType, AdbDevice adbDevice) {
            OnDeviceConnectingMessage(messageType, adbDevice);
        }

        private bool ConnectService_DeviceConnectFailedEvent(AdbDevice adbDevice, DeviceConnectFailedEnum connectErrorType) {
            return OnDeviceConnectFailed(adbDevice, connectErrorType);
        }

        private void ConnectService_DeviceConnectedEvent(ARDeviceInfo deviceInfo) {
            OnDeviceConnected(deviceInfo);
        }

        private void DeviceRemove_UsbDeviceDisconnectedEvent(UsbDevice usbDevice) {
        }

        /// <summary>
        /// Clears the serial's flag in the watcher, then rebuilds a model with the brand looked up
        /// from the VID. The disconnect is reported through DeviceDisconnectedEvent and then
        /// UsbDeviceDisconnectedEvent.
        /// </summary>
        private void DeviceRemove_DeviceDisconnectedEvent(string vid, string pid, string serialNumber) {
            usbWatcherService.setDevice(serialNumber, false);
            AdbDevice usbDeviceNameModel = new AdbDevice() { VID = vid, PID = pid, Brand = new BrandTool().GetBrand(vid), SerialNumber = serialNumber };
            OnUsbDeviceDisconnected(usbDeviceNameModel);
        }

        private void DeviceInsert_USBDeviceConnectingEvent(string vid, string pid, string brand) {
        }

        /// <summary>
        /// Shared by live inserts and the startup scan. The flag is set before connecting. The
        /// model goes by ref, so ConnectAdbDevice may replace it.
        /// </summary>
        private void DeviceInsert_ConnectDeviceEvent(string vid, string pid, string serialNumber) {
            usbWatcherService.setDevice(serialNumber, true);
            AdbDevice usbDeviceNameModel = new AdbDevice();
            usbDeviceNameModel.VID = vid;
            usbDeviceNameModel.PID = pid;
            usbDeviceNameModel.SerialNumber = serialNumber;
            usbDeviceNameModel.Brand = new BrandTool().GetBrand(vid);
            usbDeviceNameModel.BrandType = CreateBrandType(usbDeviceNameModel.Brand);
            usbConnectService.ConnectAdbDevice(ref usbDeviceNameModel);
        }

        private AndroidBrandType CreateBrandType(string brand) {
            var androidBtype = AndroidBrandType.MORE;
            try {
                // Enum.Parse is case-sensitive, so the brand is upper-cased first. For example,
                // "samsung" becomes "SAMSUNG" and matches only if a member has exactly that name.
                // An unknown name throws and is caught. A null brand fails at ToUpper and is also
                // caught. Both cases leave unknown.
                androidBtype = (AndroidBrandType)Enum.Parse(typeof(AndroidBrandType), brand.ToUpper());
            }
            catch (Exception) {
                Trace.TraceInformation("Transfer Andoird Enums faled.Retune More Type");
            }
            return androidBtype;
        }

        public void GetFirstConnectDevice() {
            // Creates a fresh scanner on each call.
            GetUsbDevices getUsbDevices = new GetUsbDevices();
            // Handlers are attached only around GetDevices. Any event raised after it returns
            // reaches no handler here, and the scanner keeps no reference to this instance.
            getUsbDevices.DeviceConnectEvent += GetUsbDevices_DeviceConnectEvent;
            getUsbDevices.UsbDeviceConnectEvent += GetUsbDevices_UsbDeviceConnectEvent;
            getUsbDevices.GetDevices();
            getUsbDevices.DeviceConnectEvent -= GetUsbDevices_DeviceConnectEvent;
            getUsbDevices.UsbDeviceConnectEvent -= GetUsbDevices_UsbDeviceConnectEvent;
        }

        private void GetUsbDevices_UsbDeviceConnectEvent(UsbDevice usbDevice) {
        }

        private void GetUsbDevices_DeviceConnectEvent(string vid, string pid, string serialNumber) {
            DeviceInsert_ConnectDeviceEvent(vid, pid, serialNumber);
        }

        private void UsbWatcherService_USBRemoveEvent(System.Management.EventArrivedEventArgs eventArgs) {
            // Passes the raw event to DeviceRemove, which works out VID, PID and serial and raises
            // DeviceDisconnectedEvent.
            this.deviceRemove.Watcher(eventArgs);
        }

        private void UsbWatcherService_USBInsertEvent(System.Management.EventArrivedEventArgs eventArgs) {
            // Passes the raw event to DeviceInsert, which works out VID, PID and serial and raises
            // ConnectDeviceEvent.
            this.deviceInsert.Watcher(eventArgs);
        }

        /// <summary>
        /// Assigned only in StartMonitor, so it stays null before that call or after a failed adb
        /// check.
        /// </summary>
        public USBConnectService usbConnectService;
        private DeviceInsert deviceInsert;
        private DeviceRemove deviceRemove;
        private UsbWatcherService usbWatcherService;

        #endregion

        #region ConnectEvent



        /// <summary>
        /// The ConnectService_DeviceConnectedEvent handler calls this overload, which raises
        /// USBDeviceConnectedEvent.
        /// </summary>
        public void OnDeviceConnected(ARDeviceInfo model) {
            USBDeviceConnectedEvent?.Invoke(model);
        }

        /// <summary>
        /// The WifiDevice overload raises WIFIDeviceConnectedEvent instead. Overload resolution by
        /// argument type picks the event.
        /// </summary>
        public void OnDeviceConnected(WifiDevice model) {
            WIFIDeviceConnectedEvent?.Invoke(model);
        }
        #endregion
    }
}
