using System.Threading;
using calriVio.Service.MobileDeviceMonitor.Services.Apple;
using Xunit;
using AppleMobileDeviceAPI = calriVio.Core.iTunesAPI.AppleMobileDeviceAPI;

namespace Tests.AppleDevice
{
    /// <summary>
    /// The iPhone that the Apple device layer presents for a folder, connected through the device
    /// monitor as the program starts it.
    /// </summary>
    public static class FolderDevice
    {
        public static (AppleDeviceMonitorService monitor, string devPtr) Connect(string folder)
        {
            AppleMobileDeviceAPI.DeviceFolder = folder;
            var monitor = new AppleDeviceMonitorService();
            string devPtr = null;
            var connected = new ManualResetEventSlim();
            monitor.NormalConnectionNotification += (s, e) => { devPtr = e.DevPtr; connected.Set(); };
            monitor.Init();
            Assert.True(connected.Wait(10000));
            return (monitor, devPtr);
        }
    }
}
