/*
 * Watches USB insert and remove notifications, keeps only devices whose vendor ID is in the
 * Android vendor table, and checks each phone against the debugging bridge. RegisterUsbMonitor
 * checks the helper APK, loads the vendor table, starts the watchers through BaseMonitor, and
 * starts a scan of phones already attached. Each insert, and the first scan, runs OnUsbConnected
 * on its own thread, one at a time under _lockConnect. That method builds a device list, lets
 * DeviceConnectingEvent drop entries, and queries the bridge through GetAdbDeviceStatus, which
 * raises the connect, offline or debug-mode events. A removal only raises DeviceDisconnectEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading.Tasks;
using calriVio.AndroidCore.Android.AdbTool;
using calriVio.AndroidCore.Android.ApkTool;
using calriVio.AndroidCore.Android.Model;
namespace calriVio.AndroidCore.Android
{
    public class ARDeviceMonitor
    {
        BaseMonitor baseMonitor;
        /// <summary>
        /// A PnP entity qualifies when one of these strings contains its lowercase service name.
        /// The match is by substring of these entries, not by equality.
        /// </summary>
        private string[] Usbccgp = new string[] { "usbccgp", "dg_ssudbus" };
        /// <summary>
        /// Media-transfer and storage interface services, matched the same way as Usbccgp.
        /// </summary>
        private string[] UsbAndroidService = new string[] { "wudfwpdmtp", "wudfrd", "usbstor" };
        public delegate void OpenUsbMTPModelHandler(string vpid);
        public event OpenUsbMTPModelHandler OpenUsbMTPModelEvent;
        /// <summary>
        /// Returning false drops that device from the current pass before any bridge query.
        /// </summary>
        public delegate bool DeviceConnectingHandler(UsbDeviceInfo userDeviceInfo);
        public event DeviceConnectingHandler DeviceConnectingEvent;
        public delegate void DeviceConnectHandler(string serialNumber,string vpid);
        public event DeviceConnectHandler DeviceConnectEvent;
        public delegate bool DeviceDisconnectHandler(UsbDeviceInfo userDeviceInfo);
        public event DeviceDisconnectHandler DeviceDisconnectEvent;
        /// <summary>
        /// isUnauthorized is true when the bridge already lists the device but not as online. The
        /// return value decides whether a device check goes on.
        /// </summary>
        public delegate bool OpenDebugModelHandler(string serialNumber,string vpid,bool isUnauthorized,bool isCheckDrive);
        public event OpenDebugModelHandler OpenDebugModelEvent;
        public delegate void InstallADBDriveHandler(string serialNumber,string vpid,bool isUniversal);
        public event InstallADBDriveHandler InstallADBDriveEvent;
        public delegate void QRScanConnectHandler();
        public event QRScanConnectHandler QRScanConnectEvent;
        public delegate void DeviceOffLineHandler(string serialNumber,string vpid);
        public event DeviceOffLineHandler DeviceOffLineEvent;
        public delegate void DeviceConnectErrorHandler(ErrorEnum errorEnum ,string errorMsg,int level=0);
        public event DeviceConnectErrorHandler DeviceConnectErrorEvent;
        public delegate void NormalConnectErrorHandler(string serialNumber, string vpid);
        public event NormalConnectErrorHandler NormalConnectErrorEvent;
        /// <summary>
        /// 已连接设备 key:序列号 
        /// </summary>
        private Dictionary<string, int> connectedDevices = new Dictionary<string, int>();
        /// <summary>
        /// 断开设备
        /// </summary>
        private Dictionary<string, int> disconnectDevices = new Dictionary<string, int>();
        /// <summary>
        /// 驱动缓存
        /// </summary>
        private Dictionary<string, int> driverCaches = new Dictionary<string, int>();

        private object _lockConnect = new object();

        private string ProductName = "";
        public ARDeviceMonitor(string productName)
        {
            ProductName = productName;
        }
        private string _rootSerialNumber;
        public string RootSerialNumber
        {
            get { return _rootSerialNumber; }
            set { _rootSerialNumber = value; }
        }
        /// <summary>
        /// 监视USB连接、拔掉
        /// </summary>
        /// <returns></returns>
        public int RegisterUsbMonitor()
        {
            // A non-zero APK check result is passed back unchanged. -3 means the watchers could
            // not be registered, and 0 means monitoring started.
            int checkApkResult = ApkHelper.CheckApkAvailable(Android.ApkTool.ApkEnum.FtpServiceAPK);
            if (checkApkResult!=0)
            {
                Trace.TraceWarning("apk is not available");
                return checkApkResult;
            }
            RootSerialNumber = "";
            DEVICEPVID.Instance().InitDeviceConfig();
            baseMonitor = new BaseMonitor();
            // WMI polls for the events every second, so an arrival can be reported up to about a
            // second late.
            if (!baseMonitor.AddUSBEventWatcher(usbConnectEventHandler, usbDisconnectEventHandler, new TimeSpan(0, 0, 1)))
            {
                // Leaving baseMonitor null makes the removal handler return early.
                baseMonitor = null;
                return -3;
            }
            // A null vid asks for a full scan of attached devices. The scan runs on a background
            // thread, so this method returns 0 before it finishes.
            WaitDeviceConnected(null, null, null);
            return 0;
        }
        /// <summary>
        /// 获取设备名称
        /// </summary>
        /// <param name="VPID"></param>
        /// <returns></returns>
        public string GetConnectDeviceName(string VPID)
        {
            // The pattern is case-sensitive, so only an upper-case "VID_" token is found.
            // "USB\VID_12AB&PID_34CD" looks up "VID_12AB", and an empty lookup result gives
            // "unknown device".
            if (string.IsNullOrEmpty(VPID))
                return "unknown device";
            string vid = "";
            Match m = Regex.Match(VPID, @"VID_[0-9|A-F]{4}");
            if (m.Success)
            {
                vid = m.Value;
            }
            string deviceName = DEVICEPVID.Instance().GetDeviceTypeName(vid);
            if (string.IsNullOrEmpty(deviceName))
                return "unknown device";
            return deviceName;
        }
        /// <summary>
        /// Runs on a WMI callback thread. It drops events that have no VID, come from a vendor
        /// outside the Android table, or have no readable serial number. Survivors go to a new
        /// thread so bridge queries do not hold up the WMI thread.
        /// </summary>
        private void usbConnectEventHandler(Object sender, EventArrivedEventArgs e)
        {
            string vid = "";
            string pid = "";
            baseMonitor.getUsbVPid(e, ref vid, ref pid);
            if (string.IsNullOrEmpty(vid))
                return;
            if (!DEVICEPVID.Instance().CheckIsAndroidDevice(vid))
                return;
            string serialNumber = USBInfoManager.getUsbDeviceSerNumber(baseMonitor.getUsbDeviceID(e));
            if (string.IsNullOrEmpty(serialNumber))
                return;
            WaitDeviceConnected(vid, pid, serialNumber);
        }
        /// <summary>
        /// Applies the same filtering as insert but makes no bridge query. The subscriber's return
        /// value is ignored.
        /// </summary>
        private void usbDisconnectEventHandler(object sender, EventArrivedEventArgs e)
        {
            Trace.TraceInformation("device disconnneted");
            if (baseMonitor == null)
                return;
            string vid = "";
            string pid = "";
            baseMonitor.getUsbVPid(e, ref vid, ref pid);
            if (string.IsNullOrEmpty(vid))
                return;
            if (!DEVICEPVID.Instance().CheckIsAndroidDevice(vid))
                return;
            string serialNumber = USBInfoManager.getUsbDeviceSerNumber(baseMonitor.getUsbDeviceID(e));
            if (string.IsNullOrEmpty(serialNumber))
                return;
            UsbDeviceInfo dynaUSBInfo = new UsbDeviceInfo();
            dynaUSBInfo.Pid = pid;
            dynaUSBInfo.Vid = vid;
            dynaUSBInfo.Serialnumber = serialNumber;
            if (DeviceDisconnectEvent != null)
                DeviceDisconnectEvent(dynaUSBInfo);
        }
        /// <summary>
        /// 等待设备连接
        /// </summary>
        /// <param name="vid"></param>
        /// <param name="pid"></param>
        /// <param name="serialNumber"></param>
        private void WaitDeviceConnected(string vid,string pid,string serialNumber)
        {
            // Each call gets its own thread. The threads queue on _lockConnect, so only one scan
            // or device check runs at a time, but the order in which waiting threads get the lock
            // is not guaranteed.
            Thread joinThread = new Thread(new ThreadStart(
                    delegate ()
                    {
                        lock(_lockConnect)
                        {
                            if (string.IsNullOrEmpty(vid))
                            {
                                //搜索已经连接设备
                                OnUsbConnected(null, null, null);
                                return;
                            }
                            OnUsbConnected(vid, pid, serialNumber);
                        }
                    }
            ));
            joinThread.Name = "ADConnectionThread";
            joinThread.Start();
        }
        /// <summary>
        /// 查询并连接设备
        /// </summary>
        private void OnUsbConnected(string vid, string pid, string serialNumber)
        {
            // Entities are filtered by vid; vid is null for a full scan. The same list is later
            // passed to the per-device check.
            List<UsbPnPEntityInfo> usbPnpEntityList = UsbCore.GetAllAndroidPnPEntitiesList(vid);
            List<UsbDeviceInfo> usbModelList = new List<UsbDeviceInfo>();
            // A full scan builds one device per qualifying entity. An event-driven call uses the
            // values the handler gave it.
            if (string.IsNullOrEmpty(serialNumber))
            {
                if (usbPnpEntityList != null && usbPnpEntityList.Count > 0)
                {
                    foreach (UsbPnPEntityInfo itemEntity in usbPnpEntityList)
                    {
                        UsbDeviceInfo dynaUSBInfo = new UsbDeviceInfo();
                        if (String.IsNullOrEmpty(itemEntity.Service))
                        {
                            continue;
                        }
                        dynaUSBInfo.Serialnumber = USBInfoManager.getUsbDeviceSerNumber(itemEntity.PNPDeviceID);
                        if (String.IsNullOrEmpty(dynaUSBInfo.Serialnumber))
                        {
                            continue;
                        }
                        int isAndroidServiceCount = UsbAndroidService.Count(u => u.Contains(itemEntity.Service.ToLower()));
                        int isCCGDeviceCount = Usbccgp.Count(u => u.Contains(itemEntity.Service.ToLower()));
                        bool isUniveral = false;
                        string usbName = !string.IsNullOrEmpty(itemEntity.Name) ? itemEntity.Name.ToLower() : "unkown";
                        string usbDescription = !string.IsNullOrEmpty(itemEntity.Description) ? itemEntity.Description.ToLower() : "unkown";
                        // A name or description mentioning "adb" or "android" qualifies the entity
                        // whatever its service is.
                        if (usbName.Contains("adb") || usbName.Contains("android") || usbDescription.Contains("adb") || usbDescription.Contains("android"))
                        {
                            isUniveral = true;
                        }
                        if (!isUniveral && isCCGDeviceCount <= 0 && isAndroidServiceCount <= 0)
                        {
                            continue;
                        }
                        // Vid and Pid start empty on the new object, so both come from the PNP ID.
                        // For example, "USB\VID_12AB&PID_34CD\SER1" gives "VID_12AB" and
                        // "PID_34CD". A device with several qualifying interfaces can add several
                        // entries with the same serial number.
                        if (String.IsNullOrEmpty(dynaUSBInfo.Vid))
                        {
                            Match m = Regex.Match(itemEntity.PNPDeviceID, @"VID_[0-9|A-F]{4}");
                            if (m.Success)
                            {
                                dynaUSBInfo.Vid = m.Value;
                            }
                        }
                        if (string.IsNullOrEmpty(dynaUSBInfo.Pid))
                        {
                            Match pidMatch = Regex.Match(itemEntity.PNPDeviceID, @"PID_[0-9|A-F]{4}");
                            if (pidMatch.Success)
                            {
                                dynaUSBInfo.Pid = pidMatch.Value;
                            }
                        }
                        usbModelList.Add(dynaUSBInfo);
                    }
                }
            }
            else
            {
                UsbDeviceInfo dynaUSBInfo = new UsbDeviceInfo();
                dynaUSBInfo.Vid = vid;
                dynaUSBInfo.Pid = pid;
                dynaUSBInfo.Serialnumber = serialNumber;
                usbModelList.Add(dynaUSBInfo);
            }
        
            // Stepping i back after a removal keeps the next element, which shifts into slot i,
            // from being skipped. With [a without Vid, b], a is removed, i returns to -1, and the
            // next pass checks b at index 0.
            for(int i=0;i<usbModelList.Count();i++)
            {
                if (string.IsNullOrEmpty(usbModelList[i].Serialnumber) || string.IsNullOrEmpty(usbModelList[i].Vid))
                {
                    usbModelList.Remove(usbModelList[i]);
                    i--;
                }
            }
            int deviceCount = 0;
            // deviceCount only advances when the subscriber accepts the device. A rejected entry
            // is removed, so the next entry moves into the same index. With no subscriber the loop
            // stops and every entry goes on unchecked.
            while (deviceCount < usbModelList.Count())
            {
                if (DeviceConnectingEvent != null)
                {
                    var result = DeviceConnectingEvent(usbModelList[deviceCount]);
                    if(!result)
                        usbModelList.RemoveAt(deviceCount);
                    else
                        deviceCount++;
                }
                else
                {
                    break;
                }
            }
            // Devices are checked one after another on this thread while it still holds
            // _lockConnect.
            for (int i = 0; i < usbModelList.Count; i++)
            {
                checkDeviceUsbModel(usbPnpEntityList, usbModelList[i]);
            }
           
        }
        /// <summary>
        /// Returns the first entity whose service is "winusb" in any letter case or whose name
        /// contains "adb", or null if there is none. The list must not be null.
        /// </summary>
        private UsbPnPEntityInfo FindWinUsbPnPEntityInfo(List<UsbPnPEntityInfo> usbPnpEntityList)
        {
            UsbPnPEntityInfo winUsbPnPInfo = null;
            foreach (var itemEntity in usbPnpEntityList)
            {
                string nameStr = !string.IsNullOrEmpty(itemEntity.Name) ? itemEntity.Name.ToLower() : "";

                if ((!string.IsNullOrEmpty(itemEntity.Service) ? itemEntity.Service.ToLower() : "") == "winusb" || nameStr.Contains("adb"))
                {
                    winUsbPnPInfo = itemEntity;
                    break;
                }
            }
            return winUsbPnPInfo;
        }
        /// <summary>
        /// GetAdbDeviceStatus raises its own events for a listed device. A false result raises
        /// NormalConnectErrorEvent on a pool thread, so the thread holding the lock does not wait
        /// for the subscriber.
        /// </summary>
        private void checkDeviceUsbModel(List<UsbPnPEntityInfo> usbPnpEntityList, UsbDeviceInfo dynaUSBInfo)
        {
            string serialNumber = dynaUSBInfo.Serialnumber;
            string vid = dynaUSBInfo.Vid;
            string pid = dynaUSBInfo.Pid;
            string errorMessage = "";
            var result = GetAdbDeviceStatus(serialNumber, vid, pid,ref errorMessage);
            if (!result)
            {
                string vpid = "";
                // The VID token is used when present, otherwise the raw vid.
                // "USB\VID_12AB&PID_34CD" gives "VID_12AB", while "0x12ab" is passed through as it
                // is.
                Match m = Regex.Match(vid, @"VID_[0-9|A-F]{4}");
                if (m.Success)
                {
                    vpid = m.Value;
                }
                else
                {
                    vpid = vid;
                }
                Task.Run(() =>
                {
                    if (NormalConnectErrorEvent != null)
                        NormalConnectErrorEvent(serialNumber, vpid);
                });
            }
           
        }
        /// <summary>
        /// 当带有winusb设备USB驱动找不到设备or未安安装superusb驱动or 无winusb驱动时，尝试安装驱动
        /// </summary>
        /// <param name="usbPnpEntityList"></param>
        /// <param name="dynaUSBInfo"></param>
        /// <param name="deviceCount"></param>
        private void checkDeviceUsbModel(List<UsbPnPEntityInfo> usbPnpEntityList, UsbDeviceInfo dynaUSBInfo,int deviceCount)
        {
            // When the bridge does not list the device, the next step is chosen by the WinUSB
            // entity's state. If there is none, the debug prompt runs and the driver-install path
            // follows. If its status is "OK", the lookup is retried. In any other state, the
            // entity is uninstalled and the universal driver is requested.
            string serialNumber = dynaUSBInfo.Serialnumber;
            string vid = dynaUSBInfo.Vid;
            string pid = dynaUSBInfo.Pid;       
            string errorMessage = "";
            var result = GetAdbDeviceStatus(serialNumber, vid, pid,ref errorMessage);
            if (!result)
            {
                string vpid = "";
                Match m = Regex.Match(vid, @"VID_[0-9|A-F]{4}");
                if (m.Success)
                {
                    vpid = m.Value;
                }
                else
                {
                    vpid = vid;
                }
                UsbPnPEntityInfo winUsbPnPInfo = FindWinUsbPnPEntityInfo(usbPnpEntityList);
                if (winUsbPnPInfo == null)
                {
                    // When the registry lookup returns 0, the debug prompt is raised and the
                    // device is reported as disconnected, which ends the check.
                    if (WinUSBRegistry.GetWinUSBRegistryData(vid, usbPnpEntityList) == 0)
                    {
                        //非root设备，兼容处理USB连接方式
                        OpenDeviceDebugModel(serialNumber, vid, false, false);
                        DeviceDisconnectEvent(dynaUSBInfo);
                        return;
                    }

                    // A prompt that returns false, or has no subscriber, stops the check here.
                    if (!OpenDeviceDebugModel(serialNumber, vid, false, false))
                        return;
                }
                bool isOperateFlag = false;
                if (winUsbPnPInfo != null && winUsbPnPInfo.Status == "OK")
                {
                    //is need second check
                    for (int i = 0; i < 3; i++)
                    {
                        // Up to three more lookups are made, each one polling the bridge as
                        // GetAdbDeviceStatus does. Only if all fail is the universal driver
                        // requested.
                        result = GetAdbDeviceStatus(serialNumber, vid, pid,ref errorMessage);
                        if (result)
                        {
                            break;
                        }
                    }
                    if (!result)
                    {
                        isOperateFlag = true;
                    }
                }
                else if (winUsbPnPInfo == null)
                {
                    CheckMobileDriverStatus(usbPnpEntityList);
                    int count = 0;
                    // The first time a serial number is seen it is stored with 0, which asks for
                    // the non-universal driver. A later check of the same serial sees 1 or more
                    // and asks for the universal one.
                    if (driverCaches.ContainsKey(serialNumber))
                    {
                        count = driverCaches[serialNumber];
                    }
                    else
                    {
                        driverCaches.Add(serialNumber, count);
                    }
                    if (InstallADBDriveEvent != null)
                    {
                        if (count == 0)
                        {
                            InstallADBDriveEvent(serialNumber, vpid, false);
                        }
                        else
                        {
                            InstallADBDriveEvent(serialNumber, vpid, true);
                        }
                    }
                    if (driverCaches.ContainsKey(serialNumber))
                    {
                        driverCaches[serialNumber] = count + 1;
                    }
                    return;
                }
                else
                {
                    //不能正常工作
                    UsbCore.UninstallDevice(winUsbPnPInfo.PNPDeviceID);
                    isOperateFlag = true;
                }
                //选择universal adb，当安装installmobiledevicedriverdriver之后未正确识别
                if (isOperateFlag)
                {
                    if (InstallADBDriveEvent != null)
                        InstallADBDriveEvent(serialNumber, vpid, true);
                }
            }
        }
        /// <summary>
        /// 检测是否安装过mobiledevicedriver驱动
        /// </summary>
        /// <param name="usbPnpEntityList"></param>
        /// <returns></returns>
        private bool CheckMobileDriverStatus(List<UsbPnPEntityInfo> usbPnpEntityList)
        {
            // The service name is compared exactly and case-sensitively. The method returns false
            // only when a "dg_ssudbus" entity exists with a status other than "OK".
            UsbPnPEntityInfo mobileEntity = usbPnpEntityList.Find(u => u.Service == "dg_ssudbus");
            if (mobileEntity != null)
            {
                if (mobileEntity.Status == "OK")
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// 是否USB调试设备列表
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns>true：在线 false：离线</returns>
        public bool GetAdbDeviceStatus(string serialNumber, string VID, string PID,ref string errorMessage)
        {
            // The first query decides whether to poll at all: an empty or null list returns false
            // and raises no event. After that, the query repeats with no pause between attempts
            // until the serial number matches in any letter case, and each reply, null or not,
            // counts as one of 200 attempts.
            bool isOperateDevice = false;
            List<AdbConnectDeviceModel> connectDeviceList = null;
            errorMessage = "";
            connectDeviceList = AdbHelper.getConnectDevices(VID, null,ref errorMessage);
            
            if (connectDeviceList != null && connectDeviceList.Count > 0)
            {
                int queryCount = 200;
                AdbConnectDeviceModel itemDevice = null;
                while (itemDevice == null && queryCount > 0)
                {
                    connectDeviceList = AdbHelper.getConnectDevices(VID, null, ref errorMessage);
                    if (connectDeviceList != null)
                    {
                        itemDevice = connectDeviceList.Find(c => c.SerialNumber.ToLower() == serialNumber.ToLower());
                        isOperateDevice = itemDevice != null;
                    }
                    queryCount--;
                }
                // Online raises DeviceConnectEvent. Unauthorized or Unknow raises the debug prompt
                // with isUnauthorized set. Any other state is reported as offline. The method
                // returns true whenever the serial number was listed, whatever its state.
                if (isOperateDevice && itemDevice != null)
                {
                    if (itemDevice.Status == DeviceStatus.Online)
                    {
                        if (DeviceConnectEvent != null)
                            DeviceConnectEvent(itemDevice.SerialNumber, VID);
                    }
                    else if (itemDevice.Status == DeviceStatus.Unauthorized || itemDevice.Status == DeviceStatus.Unknow)
                    {
                        OpenDeviceDebugModel(itemDevice.SerialNumber, VID, true, false);
                    }
                    else
                    {
                        if (DeviceOffLineEvent != null)
                            DeviceOffLineEvent(itemDevice.SerialNumber, VID);
                        Trace.TraceInformation(serialNumber + " device offline!");
                    }
                }
            }
            return isOperateDevice;
        }
        /// <summary>
        /// Returns false without doing anything when no subscriber is attached. For an unauthorized
        /// device, the bridge server is restarted on a separate thread while the prompt runs, and
        /// the prompt's result is returned.
        /// </summary>
        private bool OpenDeviceDebugModel(string serialNumber,string VPID,bool isUnauthorized,bool isCheckDrive)
        {
            bool result = false;
            if(OpenDebugModelEvent!=null)
            {
                if(isUnauthorized)
                {
                    Thread joinThread = new Thread(new ThreadStart(
                    delegate ()
                    {
                        AdbHelper.KillAdbServer(serialNumber);
                        AdbHelper.StartAdbServer(serialNumber);
                    }
                    ));
                    joinThread.Name = "StartAdbServer";
                    joinThread.Start();
                }
                result=OpenDebugModelEvent(serialNumber, VPID, isUnauthorized, isCheckDrive);
            }
            return result;
        }
    }
}
