/*
 * Writes a startup report to the trace listeners: process bitness, product name, version and date,
 * the OS string, one block per physical disk, and recent Application event log errors. AppStart
 * runs these in a fixed order, and AppClose writes a single exit line. The disk pass adds each
 * drive's volume names to the static SSDString or HDDString on SSDCheckTool. The event log scan is
 * handed to FunctionInvoke.InvokeByThread, so its output can appear after later trace lines.
 */
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.UnitConversion;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text;

namespace AppTrans.Shell.Utilities
{
    public class CommonLogUtil
    {
        /// <summary>
        /// Order matters for the log's readability: the header banner comes first, then hardware,
        /// then the event log scan, which is queued last.
        /// </summary>
        public static void AppStart(string productName, string version_GA, string date)
        {
            AppInfo(productName, version_GA, date);
            ComputerInfo();
            WriteSystemLog();
        }

        private static void AppInfo(string productName, string version_GA, string date)
        {
            // The banner records whether the process runs as 64-bit or 32-bit, because the same
            // executable can run either way.
            if (Environment.Is64BitProcess)
            {
                Trace.TraceInformation("------------------" + AppDomain.CurrentDomain.FriendlyName + " 64 Startup------------------");
            }
            else {
                Trace.TraceInformation("------------------" + AppDomain.CurrentDomain.FriendlyName + " 32 Startup------------------");
            }
            Trace.TraceInformation("AppInfo-----Name:" + productName);
            Trace.TraceInformation("AppInfo-----GA:" + version_GA);
            Trace.TraceInformation("AppInfo-----Date:" + date);
            Trace.TraceInformation("------------------------------------------------------------------------------------------");
        }

        public static void AppClose()
        {
            Trace.TraceInformation("Application exit.");
        }

        public static void ComputerInfo()
        {
            // The OS line comes from the UserAgent of the shared CommonInfo instance, not from a
            // WMI query.
            Trace.TraceInformation("Operation System:" + CommonInfo.GetInstance().UserAgent);
            string systemLogicalDisk = Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory).Replace("\\", "");
            DiskDriveInfo();
        }

        /// <summary>
        /// Enumerates Win32_DiskDrive instances and walks each drive's partitions to its logical
        /// disks, so that volume letters and free space can be attributed to the physical drive
        /// that holds them.
        /// </summary>
        private static void DiskDriveInfo()
        {
            try
            {
                ManagementClass diskDriveClass = new ManagementClass("Win32_DiskDrive");
                foreach (ManagementObject drive in diskDriveClass.GetInstances())
                {
                    // The SSD test is keyed by the drive's DeviceID, and the result decides which
                    // SSDCheckTool string receives this drive's volumes.
                    bool isSSD = SSDCheckTool.isSSDBySeekPenalty(drive.Properties["DeviceID"].Value.ToString());
                    long systemFreeSpace = 0;
                    Trace.TraceInformation("Disk SN：" + drive.Properties["SerialNumber"].Value?.ToString());
                    Trace.TraceInformation("Disk Model：" + drive.Properties["Model"].Value?.ToString());
                    // A model string that contains the lowercase marker checked here is reported
                    // as a virtual machine disk.
                    bool isVMWare = drive.Properties["Model"].Value.ToString().ToLower().Contains("vmware");
                    ManagementObjectCollection partitionCollection = drive.GetRelated("Win32_DiskPartition");
                    string driveName = "";
                    // Volume names are concatenated with no separator, so a drive with partitions
                    // holding C: and D: yields "C:D:". Free space is the sum over those volumes,
                    // not over the whole disk.
                    foreach (ManagementObject diskPartition in partitionCollection)
                    {
                        foreach (ManagementObject logicalDisk in diskPartition.GetRelated("Win32_LogicalDisk"))
                        {
                            string VolumeName = logicalDisk["Name"].ToString();
                            driveName = driveName + VolumeName;
                            systemFreeSpace += Convert.ToInt64(logicalDisk["FreeSpace"]);
                        }
                    }
                    // These static strings are only appended to, so a second call repeats the same
                    // volume names.
                    if (isSSD)
                    {
                        SSDCheckTool.SSDString += driveName;
                    }
                    else
                    {
                        SSDCheckTool.HDDString += driveName; 
                    }
                    Trace.TraceInformation("Disk Drives：" + driveName);
                    Trace.TraceInformation("Disk TotalSize：" + UnitTool.GetFileSizeString(Convert.ToInt64(drive.Properties["Size"].Value), 2));
                    Trace.TraceInformation("Disk FreeSize：" + UnitTool.GetFileSizeString(systemFreeSpace, 2));
                    Trace.TraceInformation("System type：" + (isVMWare ? "Visual Machine." : "Standard Op System."));
                }
            }
            catch
            {
                // Any exception ends the scan of the remaining drives, and only this line is
                // logged for the failure. Lines already written for earlier drives stay in the
                // log.
                Trace.TraceInformation("DiskDriveInfo failed.");
            }
        }

        /// <summary>
        /// Collects Error entries from the Application event log written in the last six hours and
        /// logs them as one trace message, on the thread named WriteSystemLogThread.
        /// </summary>
        private static void WriteSystemLog()
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                StringBuilder output = new StringBuilder();
                EventLog eventLog = new EventLog("Application");
                EventLogEntryCollection eventsLog = eventLog.Entries;
                // Because the builder starts with one newline, the length check below can tell
                // whether any error line was added after it.
                output.AppendLine();
                // The walk runs from the last index down, so it meets the newest entries first and
                // can stop at the first entry that is too old.
                for (int i = eventsLog.Count - 1; i >= 0; i--)
                {
                    // An entry written at 07:59, checked at 14:00, gives 13:59, which is earlier
                    // than now, so the loop stops there and older entries are not read.
                    if (eventsLog[i].TimeWritten.AddHours(6) < DateTime.Now)
                    {
                        break;
                    }
                    if (eventsLog[i].EntryType == EventLogEntryType.Error)
                    {
                        output.AppendLine("System log: " + eventsLog[i].Message);
                    }
                }
                eventLog.Dispose();
                // If no error matched, the builder holds only the leading newline and nothing is
                // traced.
                if (output.Length > Environment.NewLine.Length)
                {
                    Trace.TraceInformation(output.ToString());
                }
            }, "WriteSystemLogThread");
        }
    }
}
