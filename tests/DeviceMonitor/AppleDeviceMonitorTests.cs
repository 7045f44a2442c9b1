using System.Diagnostics;
using System.Threading;
using calriVio.Core.iTunesAPI;
using calriVio.Service.MobileDeviceMonitor.Services.Apple;
using Xunit;

namespace Tests.AppleDevice
{
    /// <summary>
    /// calriVio.Service.MobileDeviceMonitor's Apple monitor on the device that AppleDeviceTests lays out (same class: the
    /// AppleDeviceFolder setting is the device layer's, shared by all).
    /// </summary>
    public partial class AppleDeviceTests
    {
        [Fact]
        public void TheMonitorReportsTheFolderDeviceConnected_WithItsNameVersionAndUdid()
        {
            AppleMobileDeviceAPI.DeviceFolder = _folder;
            var monitor = new AppleDeviceMonitorService();
            string devPtr = null;
            var connected = new ManualResetEventSlim();
            monitor.NormalConnectionNotification += (s, e) => { devPtr = e.DevPtr; connected.Set(); };

            Assert.True(monitor.Init());

            Assert.True(connected.Wait(10000));
            Assert.Equal(new[] { devPtr }, monitor.GetDeviceAll());
            var info = monitor.GetDeviceInfo(devPtr);
            Assert.Equal("Ann's iPhone", info["DeviceName"]);
            Assert.Equal("16.4", info["ProductVersion"]);
            Assert.Equal(Udid, info["UniqueDeviceID"]);
            Assert.Equal(Udid, monitor.GetPhone(devPtr).GetDeviceUUID());
        }

        [Fact]
        public void WithNoDeviceFolderSet_TheMonitorReportsNoDevice()
        {
            AppleMobileDeviceAPI.DeviceFolder = "";
            var monitor = new AppleDeviceMonitorService();
            bool reported = false;
            monitor.NormalConnectionNotification += (s, e) => reported = true;
            var subscribed = new SubscribedListener();
            Trace.Listeners.Add(subscribed);
            try
            {
                Assert.True(monitor.Init());
                Assert.True(subscribed.Done.Wait(10000));
            }
            finally
            {
                Trace.Listeners.Remove(subscribed);
            }

            Assert.False(reported);
            Assert.Empty(monitor.GetDeviceAll());
        }

        /// <summary>
        /// Set once the monitor has subscribed to device notifications (it logs the result).
        /// </summary>
        private class SubscribedListener : TraceListener
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public override void Write(string message) => WriteLine(message);

            public override void WriteLine(string message)
            {
                if (message != null && message.Contains("AMDeviceNotificationSubscribe ret:"))
                {
                    Done.Set();
                }
            }
        }
    }
}
