/*
 * Checks the state of USB interface devices through WMI and installs the Android USB driver from
 * embedded resources. Check scans Win32_PnPEntity entries that have a VID/PID pair, and the first
 * interface entry whose Status is "Error" decides the result. InstallDriver writes the installer
 * and an architecture-specific driver archive next to the app and unpacks the archive. It then
 * runs the installer elevated on the first .inf file and deletes the installer afterwards.
 */
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.ZIP;
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;

namespace Core.AndroidConnect.USB.Driver
{
    public class DriverService
    {
        public bool Check()
        {
            // All-zero arguments match every entity whose PNPDeviceID has a VID_xxxx&PID_xxxx
            // pair; a failed query gives null and Check returns true.
            using (ManagementObjectCollection managements = GetManagementObjectCollection(GetQueryPNPString(0, 0, Guid.Empty)))
            if (managements != null)
            {
                foreach (ManagementObject usb_device in managements)
                {
                    // Only interface entries of composite devices, e.g.
                    // "USB\VID_1234&PID_5678&MI_01\...", are examined, and their hex digits must
                    // be uppercase.
                    if (Regex.Match(usb_device["PNPDeviceID"] as string, @"VID_[0-9|A-F]{4}&PID_[0-9|A-F]{4}&MI_[0-9]{2}").Success)
                    {
                        foreach (PropertyData dataInfo in usb_device.Properties)
                        {
                            if (dataInfo.Value != null && dataInfo.Name.Equals("Status") && dataInfo.Value.Equals("Error"))
                            {
                                // Exact, case-sensitive caption match: true for "HDB Interface",
                                // false for any other errored interface.
                                if (usb_device.Properties["Caption"].Value.ToString().Equals("HDB Interface"))
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no errored interface entry was found.
            return true;
        }

        /// <summary>
        /// install run
        /// </summary>
        public bool InstallDriver()
        {
            bool result = false;
            // Released only if absent, but deleted at the end of every call, so each call writes
            // it again.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AndroidDriverInstall.exe");
            if (!File.Exists(exe))
            {
                ResourceTool.ReleaseResource("AndroidDriverInstall.exe", exe);
            }
            // Picks "driver.android_x64.zip" or "driver.android_x32.zip" by operating-system
            // bitness, not process bitness; either is written as Driver\driver.zip.
            string jsonName = "driver." + (Environment.Is64BitOperatingSystem ? "android_x64.zip" : "android_x32.zip");
            var basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Driver");
            new DirectoryInfo(basePath).Create();
            var driverZipPath = Path.Combine(basePath, "driver.zip");
            // An existing driver.zip is overwritten; if the resource is missing, nothing is
            // written.
            ResourceTool.ReleaseResource(jsonName, driverZipPath);
            //解压
            var unPackDriverPath = Path.Combine(basePath, "driver");
            new FolderToPackTool().Extration(driverZipPath, unPackDriverPath, OperationInType.NormalDriver);
            //run
            string argument = Directory.GetFiles(unPackDriverPath).ToList().FirstOrDefault(p => p.ToLower().EndsWith(".inf"));
            if (!argument.IsNullOrEmpty())
            {

                int code = ProcessTool.RunProcessWidthExitCode(exe, "\"" + argument + "\"", true);
                System.Diagnostics.Trace.TraceInformation("install adb driver result: " + code);
                // True only when the exit code is 1024; a launch that fails or is declined returns
                // -1000 instead.
                result = code == 1024;
            }
            else
            {
                System.Diagnostics.Trace.TraceWarning("can not find android driver file(.inf)");
            }
            FileTool.DeleteFile(exe);
            return result;
        }

        private ManagementObjectCollection GetManagementObjectCollection(string queryString)
        {
            ManagementObjectCollection managementObjects = null;
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(queryString))
                {
                    managementObjects = searcher.Get();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("get ManagementObjectCollection of <" + queryString + "> failed: " + ex.Message);
            }
            return managementObjects;
        }

        /// <summary>
        /// In WQL LIKE an underscore matches any single character, so "[_]" stands for a literal
        /// underscore and each following "_" for one unknown digit. A zero ID means any value:
        /// vendorID 0x1234 with productID 0 gives '%VID[_]1234&amp;PID[_]____%'. A non-empty
        /// classGuid adds a ClassGuid filter in braced form.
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
