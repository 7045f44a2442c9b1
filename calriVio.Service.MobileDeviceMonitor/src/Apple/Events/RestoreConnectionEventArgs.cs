/*
 * Pairs a device handle string with a RestoreMode; the constructor sets both, and both stay
 * writable.
 */
using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
    public class RestoreConnectionEventArgs : EventArgs
    {
        public RestoreConnectionEventArgs(String devPtr, RestoreMode restoreMode)
        {
            this.DevPtr = devPtr;
            this.RestoreMode = restoreMode;
        }
        public String DevPtr { get;  set; }
        public RestoreMode RestoreMode { get; set; }
    }
}
