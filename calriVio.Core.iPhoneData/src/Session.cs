/*
 * Working state of one device for the time it is connected: a temp folder for the copies of its
 * databases and files. Clear empties that folder after a write.
 */
using System;
using System.Diagnostics;
using System.IO;
using calriVio.Utilities.PTApplication;

namespace calriVio.Core.iPhoneData
{
    [Serializable]
    public class Session
    {
        private readonly string _tempFilesPath;

        public Session(IPod iPod)
        {
            string key = iPod.DeviceInfo?.SerialNumberForHashing;
            if (string.IsNullOrEmpty(key))
                key = iPod.DeviceInfo?.SerialNumber;
            if (string.IsNullOrEmpty(key))
                key = Guid.NewGuid().ToString("N");
            _tempFilesPath = Path.Combine(ApplicationTool.GetAppDataTempPath(), "Device", key);
        }

        /// <summary>The device's temp folder; it is created when asked for.</summary>
        public string TempFilesPath
        {
            get
            {
                Directory.CreateDirectory(_tempFilesPath);
                return _tempFilesPath;
            }
        }

        public void Clear()
        {
            try
            {
                if (Directory.Exists(_tempFilesPath))
                    Directory.Delete(_tempFilesPath, true);
            }
            catch (IOException ex)
            {
                Trace.TraceInformation("Clear session folder failed: " + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.TraceInformation("Clear session folder failed: " + ex.Message);
            }
        }
    }
}
