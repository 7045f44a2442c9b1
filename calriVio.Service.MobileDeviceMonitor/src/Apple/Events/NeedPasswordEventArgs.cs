/*
 * Carries the identity of a device awaiting its passcode. The monitor reuses one instance per
 * pending prompt, updating IsPassed on it.
 */
using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
    public class NeedPasswordEventArgs : EventArgs
    {
        /// <summary>
        /// Setting this false makes the monitor set ConnectCancel on the device.
        /// </summary>
        public bool IsContinue { get; set; } = true;
        public NeedPasswordEventArgs(IntPtr devPtr)
        {
            this.DevPtr = devPtr;
        }
        public NeedPasswordEventArgs(string deviceId, string deviceName)
        {
            DeviceID = deviceId;
            DeviceName = deviceName;
        }
        public IntPtr DevPtr { get; }
        public string DeviceName { get; set; }
        public string DeviceID { get; set; }
        public bool IsPassed { get; internal set; }
    }
}
