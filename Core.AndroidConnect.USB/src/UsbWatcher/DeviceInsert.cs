/*
 * Turns a WMI USB-attach event into device notifications. Watcher fits the handler shape of
 * UsbWatcherService.USBInsertEvent. For each "Dependent" property of the event's TargetInstance,
 * it takes VID_xxxx and PID_xxxx tokens by regex and takes a serial number from the object path.
 * Any entry with a VID raises USBDeviceConnectingEvent with the brand from BrandTool.
 * ConnectDeviceEvent follows only when the VID, the PID and a serial longer than five characters
 * are all present.
 */
using System;
using System.Management;
using System.Text.RegularExpressions;
using Core.AndroidConnect.USB.Brand;
using calriVio.Analysis.GoogleTracing;

namespace Core.AndroidConnect.USB.UsbWatcher
{
    public class DeviceInsert
    {
        private readonly BrandTool brandTool;
        private bool        installSamsungDriver = true;

        public event Action<string, string, string> ConnectDeviceEvent;

        public event Action<string, string, string> USBDeviceConnectingEvent;

        public DeviceInsert()
        {
            brandTool = new BrandTool();
        }

        public void Watcher(EventArrivedEventArgs obj)
        {
            // Logged before parsing, so every attach event is counted even if it yields no device.
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.DebugUSB, "Connecting");
            try
            {
                ManagementBaseObject targetInstance = obj.NewEvent["TargetInstance"] as ManagementBaseObject;
                if (targetInstance != null)
                {
                    foreach (PropertyData property in targetInstance.Properties)
                    {
                        if (property.Name.Equals("Dependent"))
                        {
                            string vid = "";
                            // Tokens keep their prefix, e.g. "VID_1234"; without a VID nothing is
                            // raised for this property.
                            Match m = Regex.Match(property.Value.ToString(), @"VID_[0-9|A-Z]{4}");
                            if (m.Success)
                            {
                                vid = m.Value;
                                string pid = "";
                                m = Regex.Match(property.Value.ToString(), @"PID_[0-9|A-Z]{4}");
                                if (m.Success)
                                {
                                    pid = m.Value;
                                }
                                string serialNumber = "";
                                // Dependent is a WMI object path with doubled backslashes, e.g.
                                // \\PC\root\cimv2:Win32_PnPEntity.DeviceID="USB\\VID_1234&PID_5678\\ABC123456".
                                // Splitting on '\' puts "ABC123456" plus the closing quote at
                                // index 8, and the quote is then stripped. A segment holding '&'
                                // is not taken as a serial.
                                string[] split = property.Value.ToString().Split('\\');
                                if (split.Length > 8)
                                {
                                    if (!split[8].Contains("&"))
                                    {
                                        serialNumber = split[8].Replace("\"", "");
                                    }
                                }
                                USBDeviceConnectingEvent?.Invoke(vid, pid, brandTool.GetBrand(vid));
                                if (!string.IsNullOrEmpty(vid) && !string.IsNullOrEmpty(pid) && !string.IsNullOrEmpty(serialNumber) && serialNumber.Length > 5)
                                {
                                    // Waits 100 ms on the WMI callback thread before raising the
                                    // connect event.
                                    System.Threading.Thread.Sleep(100);
                                    ConnectDeviceEvent?.Invoke(vid, pid, serialNumber);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }
    }
}
