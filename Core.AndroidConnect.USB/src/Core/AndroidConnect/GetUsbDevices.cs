/*
 * Enumerates USB devices already present and reports them with the same event shapes the insert
 * path uses. GetDevices queries Win32_PnPEntity for every entry with a VID/PID pair. It takes VID
 * and PID tokens by regex, takes the serial number from the device ID, and looks up the brand in
 * BrandTool. Entries with no brand are traced as unsupported and skipped. Otherwise
 * UsbDeviceConnectEvent is raised, and DeviceConnectEvent too when the VID, the PID and a serial
 * longer than five characters are all present.
 */
using System;
using System.Linq;
using System.Management;
using Project.AndroidData.Connect;
using Core.AndroidConnect.USB.Brand;
using System.Text.RegularExpressions;

namespace Core.AndroidConnect
{
    public class GetUsbDevices
    {
        /// <summary>
        /// Arguments are VID, PID and serial number, with prefixes kept, e.g. "VID_1234".
        /// </summary>
        public event Action<string, string, string> DeviceConnectEvent;
        public event Action<UsbDevice> UsbDeviceConnectEvent;

        private readonly BrandTool brandTool;

        public GetUsbDevices()
        {
            brandTool = new BrandTool();
        }

        public void GetDevices()
        {
            // A query failure yields null, and then no events are raised.
            using (ManagementObjectCollection managements = GetManagementObjectCollection(GetQueryPNPString(0, 0, Guid.Empty)))
            if (managements != null)
            {
                foreach (ManagementObject usb_device in managements)
                using (usb_device)
                {
                    System.Diagnostics.Trace.TraceInformation(usb_device["PNPDeviceID"].ToString());
                    string usbId = usb_device["PNPDeviceID"].ToString();
                    string vid = "";
                    Match m = Regex.Match(usbId, @"VID_[0-9|A-Z]{4}");
                    if (m.Success)
                    {
                        vid = m.Value;
                    }
                    string pid = "";
                    m = Regex.Match(usbId, @"PID_[0-9|A-Z]{4}");
                    if (m.Success)
                    {
                        pid = m.Value;
                    }
                    string serialNumber = "";
                    // Here the device ID itself is split, not a WMI path:
                    // "USB\VID_1234&PID_5678\ABC123456" gives "ABC123456" at index 2. An interface
                    // entry whose third segment holds '&' gets no serial but can still raise
                    // UsbDeviceConnectEvent, so one phone may be reported more than once.
                    string[] split = usbId.Split('\\');
                    if (split.Length > 2)
                    {
                        if (!split[2].Contains("&"))
                        {
                            serialNumber = split[2].Replace("\"", "");
                        }
                    }

                    string brand = brandTool.GetBrand(vid);
                    // An empty VID also reaches BrandTool here; a null or empty brand marks the
                    // entry as unsupported.
                    if (string.IsNullOrEmpty(brand))
                    {
                        System.Diagnostics.Trace.TraceWarning($"<{usb_device}> of <{usb_device.Properties["Description"].Value}> is not support");
                    }
                    else
                    {
                        UsbDeviceConnectEvent?.Invoke(new UsbDevice
                        {
                            VID = vid,
                            PID = pid,
                            Brand = brand
                        });

                        // Serials of five characters or fewer are treated as missing.
                        if (!string.IsNullOrEmpty(vid) && !string.IsNullOrEmpty(pid) && !string.IsNullOrEmpty(serialNumber) && serialNumber.Length > 5)
                        {
                            DeviceConnectEvent?.Invoke(vid, pid, serialNumber);
                        }
                    }
                }
            }
        }

        private ManagementObjectCollection GetManagementObjectCollection(string queryString)
        {
            ManagementObjectCollection managementObjects = null;
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(queryString))
                managementObjects = searcher.Get();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("get ManagementObjectCollection of <" + queryString + "> failed: " + ex.Message);
            }
            return managementObjects;
        }

        /// <summary>
        /// Builds the same WQL as DriverService: zero IDs act as wildcards, and "[_]" matches a
        /// literal underscore.
        /// </summary>
        private string GetQueryPNPString(ushort vendorID, ushort productID, Guid classGuid)
        {
            string vpidString;
            if (vendorID == 0)
            {
                vpidString = productID == 0 ? "'%VID[_]____&PID[_]____%'" : ("'%VID[_]____&PID[_]" + productID.ToString("X4") + "%'");
            }
            else
            {
                vpidString = productID == 0 ? ("'%VID[_]" + vendorID.ToString("X4") + "&PID[_]____%'") : ("'%VID[_]" + vendorID.ToString("X4") + "&PID[_]" + productID.ToString("X4") + "%'");
            }
            string queryString;
            if (classGuid == Guid.Empty)
            {
                queryString = "SELECT * FROM Win32_PnPEntity WHERE PNPDeviceID LIKE" + vpidString;
            }
            else
            {
                queryString = "SELECT * FROM Win32_PnPEntity WHERE PNPDeviceID LIKE" + vpidString + " AND ClassGuid='" + classGuid.ToString("B") + "'";
            }
            return queryString;
        }
    }
}
