/*
 * Watches USB plug and unplug events through BaseMonitor, keeps devices whose vendor
 * DEVICEPVID.CheckIsAndroidDevice accepts, and works out on background threads whether adb can see
 * each one, reporting results through events. RegisterUsbMonitor must run first: it checks the FTP
 * service APK, loads the vendor configuration, starts the watchers and scans devices already
 * attached. Insert events and that scan both go through WaitDeviceConnected, which starts a thread
 * running OnUsbConnected; it builds a device list, lets DeviceConnectingEvent veto entries and
 * queries adb per device. Subscribers are called on watcher and worker threads.
 */
using calriVio.Core.AndroidSupport.Model;
using System.Management;
using System.Threading;
using System;
using System.Linq;
using System.Collections.Generic;
using calriVio.Core.AndroidSupport.AdbTool;
using calriVio.Core.AndroidSupport.ApkTool;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
namespace calriVio.Core.AndroidSupport
{
    public class ARDeviceMonitor
    {
        /// <summary>
        /// Returning false drops the device from the current check in OnUsbConnected.
        /// </summary>
        public delegate bool DeviceConnectingHandler(global::calriVio.Core.AndroidSupport.Model.UsbDeviceInfo userDeviceInfo);

        /// <summary>
        /// Its return value becomes the result of OpenDeviceDebugModel; after an unauthorized adb
        /// status, true schedules another connection check for the same device.
        /// </summary>
        public delegate bool OpenDebugModelHandler(string serialNumber, string vpid, bool isUnauthorized, bool isCheckDrive);

        /// <summary>
        /// Raised on unplug; its return value is not read in this class.
        /// </summary>
        public delegate bool DeviceDisconnectHandler(global::calriVio.Core.AndroidSupport.Model.UsbDeviceInfo userDeviceInfo);

        /// <summary>
        /// In the three-argument checkDeviceUsbModel, isUniversal is false for the first request
        /// per serial number and true for later ones or after an interface was uninstalled.
        /// </summary>
        public delegate void InstallADBDriveHandler(string serialNumber, string vpid, bool isUniversal);

        public delegate void DeviceConnectHandler(string serialNumber, string vpid);

        public delegate void OpenUsbMTPModelHandler(string vpid);

        public delegate void QRScanConnectHandler();

        public delegate void DeviceOffLineHandler(string serialNumber, string vpid);

        public delegate void DeviceConnectErrorHandler(ErrorEnum errorEnum, string errorMsg, int level = 0);

        /// <summary>
        /// Raised when adb does not list a device after the connect check; vpid is the "VID_xxxx"
        /// part of the vendor string when one is found.
        /// </summary>
        public delegate void NormalConnectErrorHandler(string serialNumber, string vpid);

        /// <summary>
        /// Created by RegisterUsbMonitor and reset to null if the watchers cannot start, which the
        /// unplug handler checks.
        /// </summary>
        private BaseMonitor baseMonitor;

        /// <summary>
        /// Driver service names; in a full scan an entity counts as a match when its lowercased
        /// service name is a substring of one of these.
        /// </summary>
        private string[] Usbccgp = new string[2]
        {
            "usbccgp",
            "dg_ssudbus"
        };

        /// <summary>
        /// Further driver service names, matched the same way as Usbccgp.
        /// </summary>
        private string[] UsbAndroidService = new string[3]
        {
            "wudfwpdmtp",
            "wudfrd",
            "usbstor"
        };

        private string _rootSerialNumber;

        private Dictionary<string, int> connectedDevices = new Dictionary<string, int>();

        private Dictionary<string, int> disconnectDevices = new Dictionary<string, int>();

        /// <summary>
        /// Number of driver install requests raised per serial number, read and incremented by the
        /// three-argument checkDeviceUsbModel, kept for the monitor's lifetime.
        /// </summary>
        private Dictionary<string, int> driverCaches = new Dictionary<string, int>();

        private string ProductName = "";

        public string RootSerialNumber
        {
            get
            {
                return _rootSerialNumber;
            }
            set
            {
                _rootSerialNumber = value;
            }
        }

        public event OpenUsbMTPModelHandler OpenUsbMTPModelEvent;

        public event DeviceConnectingHandler DeviceConnectingEvent;

        public event DeviceConnectHandler DeviceConnectEvent;

        public event DeviceDisconnectHandler DeviceDisconnectEvent;

        public event OpenDebugModelHandler OpenDebugModelEvent;

        public event InstallADBDriveHandler InstallADBDriveEvent;

        public event QRScanConnectHandler QRScanConnectEvent;

        public event DeviceOffLineHandler DeviceOffLineEvent;

        public event DeviceConnectErrorHandler DeviceConnectErrorEvent;

        public event NormalConnectErrorHandler NormalConnectErrorEvent;

        public ARDeviceMonitor(string productName)
        {
            ProductName = productName;
        }

        /// <summary>
        /// Returns the APK check's non-zero code unchanged, -3 when the WMI watchers cannot start,
        /// or 0. The one-second interval is how often WMI polls for USB controller changes.
        /// </summary>
        public int RegisterUsbMonitor()
        {
            int apkState = ApkHelper.CheckApkAvailable(ApkEnum.FtpServiceAPK);
            if (apkState != 0)
            {
                return apkState;
            }
            RootSerialNumber = "";
            // Loaded before the watchers start, because both event handlers consult it.
            DEVICEPVID.Instance().InitDeviceConfig();
            baseMonitor = new BaseMonitor();
            if (!baseMonitor.AddUSBEventWatcher(usbConnectEventHandler, usbDisconnectEventHandler, new TimeSpan(0, 0, 1)))
            {
                baseMonitor = null;
                return -3;
            }
            // Null arguments make the worker scan all attached Android devices, so ones plugged in
            // before registration are checked too.
            WaitDeviceConnected(null, null, null);
            return 0;
        }

        public string GetConnectDeviceName(string VPID)
        {
            if (string.IsNullOrEmpty(VPID))
            {
                return "unknown device";
            }
            string vendorId = string.Empty;
            // The pattern is case-sensitive: "USB\VID_18D1&PID_4EE7" yields "VID_18D1", while
            // lowercase input yields an empty vendor ID that is still passed to the lookup.
            Match match = Regex.Match(VPID, "VID_[0-9|A-F]{4}");
            if (match.Success)
            {
                vendorId = match.Value;
            }
            string deviceTypeName = DEVICEPVID.Instance().GetDeviceTypeName(vendorId);
            if (string.IsNullOrEmpty(deviceTypeName))
            {
                return "unknown device";
            }
            return deviceTypeName;
        }

        /// <summary>
        /// Runs on the WMI watcher's thread; the event is dropped when no VID can be read, the
        /// vendor is not accepted as Android, or no serial number can be derived from the device
        /// ID.
        /// </summary>
        private void usbConnectEventHandler(object sender, EventArrivedEventArgs e)
        {
            string vpid = "";
            string pid = "";
            baseMonitor.getUsbVPid(e, ref vpid, ref pid);
            if (string.IsNullOrEmpty(vpid))
            {
                return;
            }
            if (!DEVICEPVID.Instance().CheckIsAndroidDevice(vpid))
            {
                return;
            }
            string usbDeviceSerNumber = USBInfoManager.getUsbDeviceSerNumber(baseMonitor.getUsbDeviceID(e));
            if (string.IsNullOrEmpty(usbDeviceSerNumber))
            {
                return;
            }
            // The adb work is moved to a new thread so this watcher callback returns promptly.
            WaitDeviceConnected(vpid, pid, usbDeviceSerNumber);
        }

        private void usbDisconnectEventHandler(object sender, EventArrivedEventArgs e)
        {
            Trace.TraceInformation("device disconnneted");
            if (baseMonitor == null)
            {
                return;
            }
            string vpid = "";
            string pid = "";
            baseMonitor.getUsbVPid(e, ref vpid, ref pid);
            if (string.IsNullOrEmpty(vpid))
            {
                return;
            }
            if (!DEVICEPVID.Instance().CheckIsAndroidDevice(vpid))
            {
                return;
            }
            string usbDeviceSerNumber = USBInfoManager.getUsbDeviceSerNumber(baseMonitor.getUsbDeviceID(e));
            if (string.IsNullOrEmpty(usbDeviceSerNumber))
            {
                return;
            }
            // Only VID, PID and serial number are filled; no adb query is made on unplug.
            UsbDeviceInfo usbDeviceInfo = new UsbDeviceInfo();
            usbDeviceInfo.Pid = pid;
            usbDeviceInfo.Vid = vpid;
            usbDeviceInfo.Serialnumber = usbDeviceSerNumber;
            this.DeviceDisconnectEvent?.Invoke(usbDeviceInfo);
        }

        /// <summary>
        /// Each call starts its own thread, so overlapping plug events or repeated unauthorized
        /// retries run checks concurrently. An empty vid means a full scan, and pid and
        /// serialNumber are then ignored.
        /// </summary>
        private void WaitDeviceConnected(string vid, string pid, string serialNumber)
        {
            ThreadStart start = delegate
            {
                if (string.IsNullOrEmpty(vid))
                {
                    OnUsbConnected(null, null, null);
                }
                else
                {
                    OnUsbConnected(vid, pid, serialNumber);
                }
            };
            new Thread(start)
            {
                Name = "ADConnectionThread"
            }.Start();
        }

        private void OnUsbConnected(string vid, string pid, string serialNumber)
        {
            List<UsbPnPEntityInfo> allAndroidPnPEntitiesList = UsbCore.GetAllAndroidPnPEntitiesList(vid);
            List<UsbDeviceInfo> usbDeviceList = new List<UsbDeviceInfo>();
            // No serial number means a full scan built from PnP entities; otherwise the single
            // device from the event is checked as given.
            if (string.IsNullOrEmpty(serialNumber))
            {
                if (allAndroidPnPEntitiesList != null && allAndroidPnPEntitiesList.Count > 0)
                {
                    foreach (UsbPnPEntityInfo item in allAndroidPnPEntitiesList)
                    {
                        UsbDeviceInfo usbDeviceInfo = new UsbDeviceInfo();
                        // Entities without a service or serial number cannot be classified or
                        // matched to adb, so they are skipped.
                        if (string.IsNullOrEmpty(item.Service))
                        {
                            continue;
                        }
                        usbDeviceInfo.Serialnumber = USBInfoManager.getUsbDeviceSerNumber(item.PNPDeviceID);
                        if (string.IsNullOrEmpty(usbDeviceInfo.Serialnumber))
                        {
                            continue;
                        }
                        // Counts list entries that contain the entity's lowercased service name.
                        // Example: "WUDFRd" becomes "wudfrd", contained in "wudfrd", so the count
                        // is 1; a service "usb" would count once in each list.
                        int androidServiceCount = UsbAndroidService.Count((string u) => u.Contains(item.Service.ToLower()));
                        int compositeServiceCount = Usbccgp.Count((string u) => u.Contains(item.Service.ToLower()));
                        bool isAdbName = false;
                        // A missing name or description falls back to "unkown", which contains
                        // neither keyword.
                        string name = (!string.IsNullOrEmpty(item.Name)) ? item.Name.ToLower() : "unkown";
                        string description = (!string.IsNullOrEmpty(item.Description)) ? item.Description.ToLower() : "unkown";
                        if (name.Contains("adb") || name.Contains("android") || description.Contains("adb") || description.Contains("android"))
                        {
                            isAdbName = true;
                        }
                        // An entity is kept when its name or description mentions adb or android,
                        // or its service matches either list.
                        if (isAdbName || compositeServiceCount > 0 || androidServiceCount > 0)
                        {
                            // The new object starts with no VID or PID, so both are parsed from
                            // the PNP device ID, giving values such as "VID_18D1" and "PID_4EE7".
                            if (string.IsNullOrEmpty(usbDeviceInfo.Vid))
                            {
                                Match vidMatch = Regex.Match(item.PNPDeviceID, "VID_[0-9|A-F]{4}");
                                if (vidMatch.Success)
                                {
                                    usbDeviceInfo.Vid = vidMatch.Value;
                                }
                            }
                            if (string.IsNullOrEmpty(usbDeviceInfo.Pid))
                            {
                                Match pidMatch = Regex.Match(item.PNPDeviceID, "PID_[0-9|A-F]{4}");
                                if (pidMatch.Success)
                                {
                                    usbDeviceInfo.Pid = pidMatch.Value;
                                }
                            }
                            usbDeviceList.Add(usbDeviceInfo);
                        }
                    }
                }
            }
            else
            {
                UsbDeviceInfo connectedDeviceInfo = new UsbDeviceInfo();
                connectedDeviceInfo.Vid = vid;
                connectedDeviceInfo.Pid = pid;
                connectedDeviceInfo.Serialnumber = serialNumber;
                usbDeviceList.Add(connectedDeviceInfo);
            }
            // Entries without a serial number or VID are removed; i is stepped back so the element
            // shifted into the freed slot is not skipped.
            for (int i = 0; i < usbDeviceList.Count(); i++)
            {
                if (string.IsNullOrEmpty(usbDeviceList[i].Serialnumber) || string.IsNullOrEmpty(usbDeviceList[i].Vid))
                {
                    usbDeviceList.Remove(usbDeviceList[i]);
                    i--;
                }
            }
            int index = 0;
            // index only advances when the entry is kept, because RemoveAt shifts the next entry
            // into the same slot; with no subscriber every entry stays.
            while (index < usbDeviceList.Count())
            {
                if (this.DeviceConnectingEvent != null && !this.DeviceConnectingEvent(usbDeviceList[index]))
                {
                    usbDeviceList.RemoveAt(index);
                    continue;
                }
                index++;
            }
            if (allAndroidPnPEntitiesList != null && allAndroidPnPEntitiesList.Count > 0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                if (!string.IsNullOrEmpty(serialNumber))
                {
                    stringBuilder.Append(serialNumber);
                    stringBuilder.Append("-");
                }
                if (!string.IsNullOrEmpty(vid))
                {
                    stringBuilder.Append(vid);
                    stringBuilder.Append("-");
                }
                foreach (UsbPnPEntityInfo entity in allAndroidPnPEntitiesList)
                {
                    stringBuilder.Append("[");
                    stringBuilder.Append((!string.IsNullOrEmpty(entity.Name)) ? entity.Name : entity.Description);
                    stringBuilder.Append(":");
                    stringBuilder.Append(entity.Service);
                    stringBuilder.Append(":");
                    stringBuilder.Append(entity.Status);
                    stringBuilder.Append("]");
                }
            }
            // Each remaining device gets the adb check; this overload reports failures only
            // through NormalConnectErrorEvent.
            for (int j = 0; j < usbDeviceList.Count(); j++)
            {
                checkDeviceUsbModel(allAndroidPnPEntitiesList, usbDeviceList[j]);
            }
        }

        /// <summary>
        /// Returns the first entity whose service is "winusb" ignoring case or whose lowercased
        /// name contains "adb", or null when none matches.
        /// </summary>
        private UsbPnPEntityInfo FindWinUsbPnPEntityInfo(List<UsbPnPEntityInfo> usbPnpEntityList)
        {
            UsbPnPEntityInfo result = null;
            foreach (UsbPnPEntityInfo usbPnpEntity in usbPnpEntityList)
            {
                string service = (!string.IsNullOrEmpty(usbPnpEntity.Service)) ? usbPnpEntity.Service.ToLower() : "";
                string name = (!string.IsNullOrEmpty(usbPnpEntity.Name)) ? usbPnpEntity.Name.ToLower() : "";
                if (service == "winusb" || name.Contains("adb"))
                {
                    result = usbPnpEntity;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Tries adb first; if the device is not listed, looks for a WinUSB or adb interface and,
        /// depending on it and the registry check, asks the host to enable debugging, retries adb,
        /// uninstalls a non-OK interface or requests a driver install.
        /// </summary>
        private void checkDeviceUsbModel(List<UsbPnPEntityInfo> usbPnpEntityList, UsbDeviceInfo dynaUSBInfo, int deviceCount)
        {
            string serialNumber = dynaUSBInfo.Serialnumber;
            string vid = dynaUSBInfo.Vid;
            string pid = dynaUSBInfo.Pid;
            string errorMessage = "";
            bool adbDeviceStatus = GetAdbDeviceStatus(serialNumber, vid, pid, ref errorMessage);
            if (!adbDeviceStatus)
            {
                string vpid = string.Empty;
                Match match = Regex.Match(vid, "VID_[0-9|A-F]{4}");
                if (match.Success)
                {
                    vpid = match.Value;
                }
                else
                {
                    vpid = vid;
                }
                UsbPnPEntityInfo usbPnPEntityInfo = FindWinUsbPnPEntityInfo(usbPnpEntityList);
                if (usbPnPEntityInfo == null)
                {
                    // With no such interface, a registry result of 0 leads to a debugging prompt
                    // followed by a disconnect event; any other result goes on only if the
                    // debugging handler returns true.
                    int registryState = WinUSBRegistry.GetWinUSBRegistryData(vid, usbPnpEntityList);
                    if (registryState == 0)
                    {
                        OpenDeviceDebugModel(serialNumber, vid, isUnauthorized: false, isCheckDrive: false);
                        DeviceDisconnectEvent(dynaUSBInfo);
                        return;
                    }
                    else
                    {
                        if (!OpenDeviceDebugModel(serialNumber, vid, isUnauthorized: false, isCheckDrive: false))
                        {
                            return;
                        }
                    }                    
                }
                bool needInstallDriver = false;
                // An interface with status "OK" gets up to three more adb queries, each itself
                // polling up to 200 times, before a universal driver is requested.
                if (usbPnPEntityInfo != null && usbPnPEntityInfo.Status == "OK")
                {
                    for (int i = 0; i < 3; i++)
                    {
                        adbDeviceStatus = GetAdbDeviceStatus(serialNumber, vid, pid, ref errorMessage);
                        if (adbDeviceStatus)
                        {
                            break;
                        }
                    }
                    if (!adbDeviceStatus)
                    {
                        needInstallDriver = true;
                    }
                }
                else
                {
                    if (usbPnPEntityInfo == null)
                    {
                        CheckMobileDriverStatus(usbPnpEntityList);
                        int installCount = 0;
                        // Per serial number, the first request asks for the non-universal driver
                        // and every later one for the universal driver: counts 0, 1, 2 give false,
                        // true, true. The count rises whether or not anyone handles the event.
                        if(driverCaches.ContainsKey(serialNumber))
                        {
                            installCount = driverCaches[serialNumber];
                        }
                        else
                        {
                            driverCaches.Add(serialNumber, installCount);
                        }

                        if (InstallADBDriveEvent != null)
                        {
                            if (installCount == 0)
                            {
                                InstallADBDriveEvent(serialNumber, vpid, isUniversal: false);
                            }
                            else
                            {
                                InstallADBDriveEvent(serialNumber, vpid, isUniversal: true);
                            }
                        }
                        if (driverCaches.ContainsKey(serialNumber))
                        {
                            driverCaches[serialNumber] = installCount + 1;
                        }
                        return;
                    }
                    else
                    {
                        // A present interface whose status is not "OK" is uninstalled before the
                        // universal driver is requested.
                        UsbCore.UninstallDevice(usbPnPEntityInfo.PNPDeviceID);
                        needInstallDriver = true;
                    }					
                }
                if (needInstallDriver)
                {
                    if (InstallADBDriveEvent != null)
                    {
                        InstallADBDriveEvent(serialNumber, vpid, isUniversal: true);
                    }
                }
            }          
        }

        /// <summary>
        /// When adb does not list the serial number, the vendor is cut to its "VID_xxxx" part, or
        /// kept whole when none is found, and passed to NormalConnectErrorEvent; success and
        /// offline events come from GetAdbDeviceStatus.
        /// </summary>
        private void checkDeviceUsbModel(List<UsbPnPEntityInfo> usbPnpEntityList, UsbDeviceInfo dynaUSBInfo)
        {
            string serialNumber = dynaUSBInfo.Serialnumber;
            string vid = dynaUSBInfo.Vid;
            string pid = dynaUSBInfo.Pid;
            string errorMessage = "";
            bool adbDeviceStatus = GetAdbDeviceStatus(serialNumber, vid, pid, ref errorMessage);
            if (!adbDeviceStatus)
            {
                string vpid = string.Empty;
                Match match = Regex.Match(vid, "VID_[0-9|A-F]{4}");
                if (match.Success)
                {
                    vpid = match.Value;
                }
                else
                {
                    vpid = vid;
                }
                NormalConnectErrorEvent?.Invoke(serialNumber, vpid);
            }
        }

        /// <summary>
        /// Returns false only when a "dg_ssudbus" entity exists with a status other than "OK"; the
        /// service comparison is case-sensitive.
        /// </summary>
        private bool CheckMobileDriverStatus(List<UsbPnPEntityInfo> usbPnpEntityList)
        {
            UsbPnPEntityInfo usbPnPEntityInfo = usbPnpEntityList.Find((UsbPnPEntityInfo u) => u.Service == "dg_ssudbus");
            if (usbPnPEntityInfo != null)
            {
                if (usbPnPEntityInfo.Status == "OK")
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when adb lists the serial number in any state. The state picks the event:
        /// Online raises DeviceConnectEvent, Unauthorized or Unknow restarts the adb server and
        /// asks for debugging, anything else raises DeviceOffLineEvent. errorMessage is reset, then
        /// filled by AdbHelper.
        /// </summary>
        public bool GetAdbDeviceStatus(string serialNumber, string VID, string PID, ref string errorMessage)
        {
            bool result = false;
            List<AdbConnectDeviceModel> devices = null;
            errorMessage = "";
            // If this first query finds no devices, the method returns false without raising any
            // event.
            devices = AdbHelper.getConnectDevices(VID, null, ref errorMessage);
            if (devices != null && devices.Count > 0)
            {
                int retryCount = 200;
                AdbConnectDeviceModel adbConnectDeviceModel = null;
                // The counter drops on every query, so a query that keeps returning null ends
                // after 200 attempts.
                while (adbConnectDeviceModel == null && retryCount > 0)
                {
                    devices = AdbHelper.getConnectDevices(VID, null, ref errorMessage);
                    if (devices != null)
                    {
                        // Serial numbers are compared case-insensitively.
                        adbConnectDeviceModel = devices.Find((AdbConnectDeviceModel c) => c.SerialNumber.ToLower() == serialNumber.ToLower());
                        result = adbConnectDeviceModel != null;
                    }
                    retryCount--;
                }
                if (result && adbConnectDeviceModel != null)
                {
                    if (adbConnectDeviceModel.Status == DeviceStatus.Online)
                    {
                        DeviceConnectEvent?.Invoke(adbConnectDeviceModel.SerialNumber, VID);
                    }
                    else if (adbConnectDeviceModel.Status == DeviceStatus.Unauthorized
                        || adbConnectDeviceModel.Status == DeviceStatus.Unknow)
                    {
                        // If the handler accepts, a fresh check is scheduled on a new thread, and
                        // that check calls this method again for the same serial number.
                        bool debugModel = OpenDeviceDebugModel(adbConnectDeviceModel.SerialNumber, VID, isUnauthorized: true, isCheckDrive: false);
                        if (debugModel)
                        {
                            WaitDeviceConnected(VID, PID, adbConnectDeviceModel.SerialNumber);
                        }
                    }
                    else
                    {
                        DeviceOffLineEvent?.Invoke(adbConnectDeviceModel.SerialNumber, VID);
                        Trace.TraceInformation(serialNumber + " device offline!");
                    }
                }
            }           
            return result;
        }

        /// <summary>
        /// Returns false when nobody subscribes to OpenDebugModelEvent. For unauthorized devices
        /// the adb server restart runs on its own thread and is not waited for, so the handler may
        /// run while the restart is still going on.
        /// </summary>
        private bool OpenDeviceDebugModel(string serialNumber, string VPID, bool isUnauthorized, bool isCheckDrive)
        {
            bool result = false;
            if (OpenDebugModelEvent != null)
            {
                if (isUnauthorized)
                {
                    ThreadStart  start = delegate
                    {
                        AdbHelper.KillAdbServer(serialNumber);
                        AdbHelper.StartAdbServer(serialNumber);
                    };
                    new Thread(start)
                    {
                        Name = "StartAdbServer"
                    }.Start();
                }
                result = OpenDebugModelEvent(serialNumber, VPID, isUnauthorized, isCheckDrive);
            }
            return result;
        }
    }
}
