/*
 * Carries the decimal handle string of a device whose disconnect notification arrived.
 */
using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
    public class DisConnectionEventArgs : EventArgs
    {
        public DisConnectionEventArgs(string devPtr)
        {
            this.DevPtr = devPtr;
        }
        public String DevPtr { get;  set; }

        
    }
}
