/*
 * Carries the identity of a device waiting to trust this computer. The monitor reuses one instance
 * per pending prompt, updating IsPassed on it.
 */
using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
    public class NeedTrustEventArgs : EventArgs
    {
        /// <summary>
        /// Setting this false makes the monitor set ConnectCancel on the device.
        /// </summary>
        public bool IsContinue { get; set; } = true;
        public NeedTrustEventArgs(IntPtr devPtr)
        {
            this.DevPtr = devPtr;
        }
        public NeedTrustEventArgs(string deviceId, string deviceName)
        {
            DeviceID = deviceId;
            DeviceName = deviceName;
        }
        public IntPtr DevPtr { get; set; }
        public string DeviceName { get; set; }
        public string DeviceID { get; set; }
        public bool IsPassed { get; internal set; }
    }
}
