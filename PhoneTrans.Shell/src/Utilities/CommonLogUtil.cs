/*
 * Writes startup diagnostics to the trace log. AppStart first logs process bitness and build
 * details, then the operating system string and each physical disk. Last, it hands a scan of the
 * Windows Application event log to FunctionInvoke.InvokeByThread. Disk scanning also fills
 * SSDCheckTool.SSDString and HDDString with drive letters, grouped by the result of SSDCheckTool's
 * check.
 */
using calriVio.Account.UserCenter.Account;
using GoogleTracing = calriVio.Analysis.GoogleTracing;
using calriVio.Utilities;
using calriVio.Utilities.ThreadInvoke;
using System;
using System.Diagnostics;
using System.Management;
using System.Text;
using System.IO;
using PhoneTrans.Module.Base.Enums;
using PhoneTrans.Module.Base.Utilities;
using PhoneTrans.Shell.Utilities.Update;

namespace PhoneTrans.Shell.Utilities
{
    /// <summary>
    /// 设置一些稍显通用的日志（和GoogleTracing）
    /// </summary>
    public class CommonLogUtil
    {
        /// <summary>
        /// 启动的时候输出的日志
        /// </summary>
        /// <param name="productName">制品名字</param>
        /// <param name="version_GA">使用的GA账号</param>
        /// <param name="date">编译时间</param>
        public static void AppStart(string productName, string version_GA, string date)
        {
            // The order is fixed: app details first, then machine and disk details, then the event
            // log scan.
            AppInfo(productName, version_GA, date);
            ComputerInfo();
            WriteSystemLog();
        }

        /// <summary>
        /// 软件的信息
        /// </summary>
        private static void AppInfo(string productName, string version_GA, string date)
        {
            // The banner line tells 64-bit and 32-bit processes apart, using the app domain's
            // friendly name.
            if (Environment.Is64BitProcess)
            {
                Trace.TraceInformation("------------------" + AppDomain.CurrentDomain.FriendlyName + " 64 Startup------------------");
            }
            else
            {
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
            Trace.TraceInformation("Operation System:" + GoogleTracing.CommonInfo.GetInstance().UserAgent);

            string systemPath = Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory).Replace("\\", "");
            //硬盘的信息
            DiskDriveInfo();
        }

        /// <summary>
        /// Walks WMI from each physical disk to its partitions to their logical disks. The drive
        /// letters are joined (for example "C:D:") and their free space summed per physical disk.
        /// Any exception ends the whole loop with one trace line. Disks logged before the failure
        /// keep their entries in SSDString or HDDString.
        /// </summary>
        private static void DiskDriveInfo()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_DiskDrive");
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    // The disk's DeviceID is passed to SSDCheckTool.isSSDBySeekPenalty. The result
                    // picks whether the drive letters go to SSDString or to HDDString.
                    bool isSSd = SSDCheckTool.isSSDBySeekPenalty(mo.Properties["DeviceID"].Value.ToString());

                    long freeSpce = 0;
                    Trace.TraceInformation("Disk SN：" + mo.Properties["SerialNumber"].Value);
                    Trace.TraceInformation("Disk Model：" + mo.Properties["Model"].Value);
                    // A disk counts as a virtual machine disk when its model contains "vmware",
                    // compared without case.
                    bool isVirtualMachine = mo.Properties["Model"].Value.ToString().ToLower().Contains("vmware");
                    // A disk with no partitions or logical disks adds nothing to either string and
                    // logs 0 free space.
                    ManagementObjectCollection moc1 = mo.GetRelated("Win32_DiskPartition");
                    string driveNames = "";
                    foreach (ManagementObject mo1 in moc1)
                    {
                        foreach (ManagementObject mo2 in mo1.GetRelated("Win32_LogicalDisk"))
                        {
                            string driveName = mo2["Name"].ToString();
                            driveNames += driveName;
                            freeSpce += Convert.ToInt64(mo2["FreeSpace"]);
                        }
                    }
                    if (isSSd)
                    {
                        SSDCheckTool.SSDString += driveNames;
                    }
                    else
                    {
                        SSDCheckTool.HDDString += driveNames;
                    }
                    Trace.TraceInformation("Disk Drives：" + driveNames);
                    Trace.TraceInformation("Disk TotalSize：" + calriVio.Utilities.UnitConversion.UnitTool.GetFileSizeString(Convert.ToInt64(mo.Properties["Size"].Value), 2));
                    Trace.TraceInformation("Disk FreeSize：" + calriVio.Utilities.UnitConversion.UnitTool.GetFileSizeString(freeSpce, 2));
                    Trace.TraceInformation("System type：" + (isVirtualMachine ? "Visual Machine." : "Standard Op System."));
                }
            }
            catch
            {
                Trace.TraceInformation("DiskDriveInfo failed.");
            }
        }

        static void WriteSystemLog()
        {
            // The event log scan is passed to FunctionInvoke.InvokeByThread under the name
            // WriteSystemLogThread.
            FunctionInvoke.InvokeByThread(() =>
            {
                StringBuilder messageBuilder = new StringBuilder();
                //已有的系统log。
                EventLog myEventLog = new EventLog("Application");
                EventLogEntryCollection myEventLogEntryCol = myEventLog.Entries;
                messageBuilder.AppendLine();
                // Entries are read from newest to oldest. The first entry older than six hours
                // stops the scan, and only Error entries are collected. For example, with the
                // current time at 16:00, an entry written at 09:00 (09:00 + 6 h = 15:00, which is
                // earlier) ends the loop.
                for (int i = myEventLogEntryCol.Count - 1; i >= 0; i--)
                {
                    if (myEventLogEntryCol[i].TimeWritten.AddHours(6) < DateTime.Now)
                        break;
                    if (myEventLogEntryCol[i].EntryType != EventLogEntryType.Error)
                    {
                        continue;
                    }
                    messageBuilder.AppendLine("System log: " + myEventLogEntryCol[i].Message);
                }
                myEventLog.Dispose();
                if (messageBuilder.Length > Environment.NewLine.Length)
                {
                    Trace.TraceInformation(messageBuilder.ToString());
                }
            }, "WriteSystemLogThread");
        }
    }
}
