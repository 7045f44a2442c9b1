using calriVio.AndroidCore.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.PVID;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB
{
    /// <summary>
    /// The Plug and Play entities (Win32_PnPEntity) of the USB devices plugged into this computer.
    /// </summary>
    internal static class PNPEntityManager
    {
        /// <summary>
        /// The USB entities whose PNPDeviceID carries the vendor id vid ("VID_18D1"), or every USB
        /// entity when vid is empty. Empty when the entities cannot be read.
        /// </summary>
        internal static List<UsbPnPEntityInfo> GetAllPNPEntriesInfoByVPID(string vid)
        {
            List<UsbPnPEntityInfo> entities = new List<UsbPnPEntityInfo>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE PNPDeviceID LIKE 'USB%'"))
                {
                    foreach (ManagementBaseObject entity in searcher.Get())
                    {
                        string pnpDeviceID = entity["PNPDeviceID"]?.ToString() ?? "";
                        if (!string.IsNullOrEmpty(vid) && pnpDeviceID.IndexOf(vid, StringComparison.OrdinalIgnoreCase) < 0)
                        {
                            continue;
                        }
                        entities.Add(new UsbPnPEntityInfo()
                        {
                            PNPDeviceID = pnpDeviceID,
                            Name = entity["Name"]?.ToString(),
                            Description = entity["Description"]?.ToString(),
                            Service = entity["Service"]?.ToString() ?? "",
                            Status = entity["Status"]?.ToString(),
                            Caption = entity["Caption"]?.ToString(),
                            SerialNumber = PVIDTool.Instance.GetConnectingDeviceSerNumber(pnpDeviceID)
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("get usb pnp entities failed: " + ex.Message);
            }
            return entities;
        }

        /// <summary>
        /// A phone whose ADB interface has no working driver cannot be seen by adb: that is
        /// reported as NoADBDriver.
        /// </summary>
        internal static void CheckHasDeviceDriver(ConnectModel device)
        {
            UsbPnPEntityInfo adbInterface = GetAllPNPEntriesInfoByVPID(device.Vid)
                .FirstOrDefault(e => (e.Name ?? "").IndexOf("adb", StringComparison.OrdinalIgnoreCase) >= 0);
            if (adbInterface != null && (string.IsNullOrEmpty(adbInterface.Service) || adbInterface.Status != "OK"))
            {
                DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
                {
                    ErrorType = ConnectErrorType.NoADBDriver,
                    Device = device
                });
            }
        }
    }
}
