/*
 * The Apple components installed on this PC, as the program uses them: the device library
 * (iTunesMobileDevice), AirTrafficHost and CoreFoundation, the sync helper (ATH) and iTunes. Apple's
 * software is not installed here: the device DLL layer is the stand-in calriVio.Core.iTunesAPI,
 * so the device components are that library, there is no sync helper and no iTunes (its version
 * reads "2.2.2.2", the value the callers take for none) and the components are of the earlier
 * generation.
 */
using calriVio.Core.iTunesAPI;
using System;
using System.IO;

namespace AppleComponentSupport
{
    public class AppleComponentSupportManager
    {
        /// <summary>The version read when iTunes is not installed.</summary>
        private const string NoiTunesVersion = "2.2.2.2";

        private static readonly object _lock = new object();
        private static AppleComponentSupportManager _instance;

        private AppleComponentSupportManager()
        {
            string library = typeof(AppleMobileDeviceAPI).Assembly.Location;
            iTunesMobileDevicePath = library;
            AirTrafficHostPath = library;
            CoreFoundationFolder = Path.GetDirectoryName(library);
            ATHPath = "";
            ITunesVersionStr = NoiTunesVersion;
            iTunesLevel = iTunesLevel.LowLevel;
        }

        public static AppleComponentSupportManager Instance()
        {
            lock (_lock)
            {
                return _instance ?? (_instance = new AppleComponentSupportManager());
            }
        }

        /// <summary>What the manager finds, as log lines.</summary>
        public event Action<string> Log;

        public string iTunesMobileDevicePath { get; }

        public string AirTrafficHostPath { get; }

        public string CoreFoundationFolder { get; }

        /// <summary>The sync helper (ATH.exe); empty when there is none.</summary>
        public string ATHPath { get; }

        public string ITunesVersionStr { get; }

        public Version ITunesVersion => new Version(ITunesVersionStr);

        public iTunesLevel iTunesLevel { get; }

        /// <summary>
        /// Checks that the device library is there and calls loaded with the result: 0 when it is,
        /// else 1.
        /// </summary>
        public void LoadiTunesMobiedll(Action<int> loaded)
        {
            bool present = File.Exists(iTunesMobileDevicePath) && File.Exists(AirTrafficHostPath);
            Log?.Invoke(string.Format("Apple device library <{0}> {1}, iTunes version {2}.", iTunesMobileDevicePath, present ? "found" : "missing", ITunesVersionStr));
            loaded?.Invoke(present ? 0 : 1);
        }
    }
}
