/*
 * Carries the identity of a device the monitor treats as uninitialized during a passcode prompt.
 * One instance is reused per pending prompt.
 */
using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
    public class UninitializedDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Setting this false makes the monitor set ConnectCancel on the device.
        /// </summary>
        public bool IsContinue { get; set; } = true;
        public UninitializedDeviceEventArgs(IntPtr devPtr)
        {
            this.DevPtr = devPtr;
        }
        public UninitializedDeviceEventArgs(string deviceId, string deviceName)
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
