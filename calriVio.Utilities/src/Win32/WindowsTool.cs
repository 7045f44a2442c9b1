using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;

namespace calriVio.Utilities.Win32
{
    /// <summary>
    /// Facts about this computer read through WMI. Where WMI cannot be read, the answer is empty.
    /// </summary>
    public static class WindowsTool
    {
        private static string _cpuID;

        /// <summary>
        /// One property of the operating system, e.g. "Version" gives "10.0.19045".
        /// </summary>
        public static string GetOSInfo(string propertyName)
        {
            foreach (string value in ReadWmi("SELECT " + propertyName + " FROM Win32_OperatingSystem", propertyName))
            {
                return value;
            }
            return "";
        }

        /// <summary>
        /// The processor ID, used as this machine's code. It is read once and then kept, unless
        /// isRefresh asks to read it again.
        /// </summary>
        public static string GetComputerCpuID(bool isRefresh)
        {
            if (isRefresh || string.IsNullOrEmpty(_cpuID))
            {
                _cpuID = string.Join("", ReadWmi("SELECT ProcessorId FROM Win32_Processor", "ProcessorId"));
            }
            return _cpuID;
        }

        /// <summary>
        /// The names of the local user accounts.
        /// </summary>
        public static List<string> GetAllUsersOfSystem()
        {
            return ReadWmi("SELECT Name FROM Win32_UserAccount WHERE LocalAccount = True", "Name");
        }

        /// <summary>
        /// The name of the user this process runs as.
        /// </summary>
        public static string GetCurrentUserOfSystemByAPI()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// True on Windows XP (Windows NT 5.x).
        /// </summary>
        public static bool VerifySystemIsXp()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major == 5;
        }

        private static List<string> ReadWmi(string query, string propertyName)
        {
            List<string> values = new List<string>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        object value = item[propertyName];
                        if (value != null)
                        {
                            values.Add(value.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("WMI query <" + query + "> failed: " + ex.Message);
            }
            return values;
        }
    }
}
