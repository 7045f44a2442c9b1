/*
 * Turns a WMI USB-removal event into disconnect notifications, parsing each "Dependent" path of
 * the event's TargetInstance the same way DeviceInsert does. Unlike the insert path, VID and PID
 * are matched independently. UsbDeviceDisconnectedEvent is raised for every Dependent property,
 * even when both are empty, and carries the brand BrandTool gives for the VID.
 * DeviceDisconnectedEvent carries VID, PID and serial number, and fires only when all three are
 * present and the serial is longer than five characters.
 */
using System;
using System.Management;
using System.Text.RegularExpressions;
using Core.AndroidConnect.USB.Brand;
using Project.AndroidData.Connect;

namespace Core.AndroidConnect.USB.UsbWatcher
{
    public class DeviceRemove
    {
        private readonly BrandTool brandTool;

        public event Action<string, string, string> DeviceDisconnectedEvent;

        public event Action<UsbDevice> UsbDeviceDisconnectedEvent;

        public DeviceRemove()
        {
            brandTool = new BrandTool();
        }

        public void Watcher(EventArrivedEventArgs obj)
        {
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
                            Match m = Regex.Match(property.Value.ToString(), @"VID_[0-9|A-Z]{4}");
                            if (m.Success)
                            {
                                vid = m.Value;
                            }

                            string pid = "";
                            m = Regex.Match(property.Value.ToString(), @"PID_[0-9|A-Z]{4}");
                            if (m.Success)
                            {
                                pid = m.Value;
                            }

                            string serialNumber = "";
                            // Index 8 of the backslash-split object path holds the serial, e.g.
                            // "ABC123456" plus a quote for
                            // \\PC\root\cimv2:Win32_PnPEntity.DeviceID="USB\\VID_1234&PID_5678\\ABC123456".
                            string[] split = property.Value.ToString().Split('\\');
                            if (split.Length > 8)
                            {
                                if (!split[8].Contains("&"))
                                {
                                    serialNumber = split[8].Replace("\"", "");
                                }
                            }

                            if (!string.IsNullOrEmpty(vid) && !string.IsNullOrEmpty(pid) && !string.IsNullOrEmpty(serialNumber) && serialNumber.Length > 5)
                            {
                                // Raised before UsbDeviceDisconnectedEvent, so subscribers of both
                                // see the serial-based event first.
                                DeviceDisconnectedEvent?.Invoke(vid, pid, serialNumber);
                            }
                            UsbDeviceDisconnectedEvent?.Invoke(new UsbDevice { VID = vid, PID = pid, Brand = brandTool.GetBrand(vid) });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the properties after the failing one are
                // skipped.
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }
    }
}
