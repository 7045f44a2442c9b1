using System;
using System.Threading;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iTunesAPI;
using calriVio.DeviceInfrastructure.Events;
using Xunit;
using Monitor = calriVio.DeviceInfrastructure.Apple.AppleDevice;

namespace Tests.AppleDevice
{
    /// <summary>
    /// The device manager's iOS monitor (105) on the device that AppleDeviceTests lays out (same
    /// class: the AppleDeviceFolder setting is the device layer's, shared by all).
    /// </summary>
    public partial class AppleDeviceTests
    {
        [Fact]
        public void TheDeviceManagersMonitor_ConnectsTheFolderDevice_AndHandsItOnUnderItsUdid()
        {
            AppleMobileDeviceAPI.DeviceFolder = _folder;
            var monitor = new Monitor();
            DeviceEventArgs connected = null;
            var done = new ManualResetEventSlim();
            monitor.ConnectionSuccessed += (s, e) => { connected = e; done.Set(); };
            monitor.TrustDevice += e => throw new InvalidOperationException("the folder device trusts this computer");
            try
            {
                Assert.True(monitor.StartMonitorDevice(IntPtr.Zero, out int errorCode));
                Assert.Equal(0, errorCode);

                Assert.True(done.Wait(10000));
                Assert.Equal(Udid, connected.DeviceID);
                Assert.Equal("Ann's iPhone", connected.DeviceName);
                Assert.Equal("16.4", CIPodManager.getInstance().GetCIPodByKey(Udid).iPhoneObject.IPhoneProperty["ProductVersion"]);
            }
            finally
            {
                monitor.ReleaseMonitor();
            }
            Assert.Null(CIPodManager.getInstance().GetCIPodByKey(Udid));
        }
    }
}
