/*
 * Announces a stored connected device: its handle as a decimal string and the interface type read
 * on connection.
 */
using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
    public class NormalConnectionEventArgs : EventArgs
    {
        public NormalConnectionEventArgs(String devPtr, int connectMode)
        {
            this.DevPtr = devPtr;
            this.ConnectMode = connectMode;
        }
        public String DevPtr { get;  set; }
        public Int32 ConnectMode { get; set; }

        
    }
}
