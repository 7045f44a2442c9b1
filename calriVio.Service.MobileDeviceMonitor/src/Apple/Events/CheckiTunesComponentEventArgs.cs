/*
 * Carries the library load result code; Init treats zero as success.
 */
using System;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple.Events
{
    public class CheckiTunesComponentEventArgs : EventArgs
    {
        public int Code { get; set; }
    }
}
