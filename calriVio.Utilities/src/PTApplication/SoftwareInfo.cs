using AppTrans.Interactive.Enums.AppMainInfo;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace calriVio.Utilities.PTApplication
{
    /// <summary>
    /// What the running program is: its edition, names and version (set by the shell at start
    /// from its resources), its language, and facts about this computer.
    /// </summary>
    public class SoftwareInfo
    {
        private static readonly SoftwareInfo _instance = new SoftwareInfo();
        private static string _currentLang;

        private SoftwareInfo()
        {
        }

        public static SoftwareInfo getInstence()
        {
            return _instance;
        }

        /// <summary>
        /// The edition; an unregistered copy is the first kind, Free.
        /// </summary>
        public static VersionKinds VersionKind { get; set; } = VersionKinds.Free;

        public static string ProductDetailName { get; set; }

        public static string VersionNumber { get; set; }

        public static string VersionGANumber { get; set; }

        /// <summary>
        /// The build date of the running program (a number such as 20240115), which the update
        /// check compares with the server's.
        /// </summary>
        public static string ReleaseDate { get; set; }

        /// <summary>
        /// The two-letter code of the interface language ("en", "ja", "zh" ...): the one the
        /// language switch sets, else that of the current UI culture.
        /// </summary>
        public static string CurrentLang
        {
            get { return _currentLang ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
            set { _currentLang = value; }
        }

        /// <summary>
        /// The folder the program's own device libraries are loaded from: the program folder.
        /// </summary>
        public static string CalrivioDevicePath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static bool VerifyInternetConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// An id of this computer, the same on every run: the processor id (the machine name where
        /// it cannot be read). isHash gives its MD5 in hex instead, and isGuidFormat groups those
        /// 32 hex digits like a GUID.
        /// </summary>
        public static string GetComputerCpuID(bool isHash, bool isGuidFormat)
        {
            var id = ReadProcessorId();
            if (string.IsNullOrEmpty(id))
            {
                id = Environment.MachineName;
            }
            if (!isHash)
            {
                return id;
            }
            using (var md5 = MD5.Create())
            {
                var hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(id))).Replace("-", "").ToLowerInvariant();
                return isGuidFormat ? new Guid(hex).ToString() : hex;
            }
        }

        private static string ReadProcessorId()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
                {
                    foreach (var item in searcher.Get())
                    {
                        var value = item["ProcessorId"]?.ToString();
                        if (!string.IsNullOrEmpty(value))
                        {
                            return value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Read processor id failed: " + ex.Message);
            }
            return null;
        }
    }
}
