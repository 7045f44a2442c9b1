using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using calriVio.Core.iTunesAPI;
using calriVio.Service.MobileDeviceMonitor.Services.Apple;
using Claunia.PropertyList;
using Xunit;

namespace Tests.DeviceMonitor
{
    /// <summary>
    /// 012's Apple monitor on the device that the Apple device layer presents for a folder the test
    /// lays out (the AppleDeviceFolder setting).
    /// </summary>
    public class AppleDeviceMonitorTests : IDisposable
    {
        private const string Udid = "00008110-000C51E21E38801E";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly SubscribedListener _subscribed = new SubscribedListener();

        public AppleDeviceMonitorTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "Media"));
            var values = new NSDictionary
            {
                { "DeviceName", "Bo's iPad" },
                { "ProductVersion", "15.7" },
                { "ProductType", "iPad13,1" },
                { "UniqueDeviceID", Udid },
                { "SerialNumber", "DMPF12345678" },
            };
            PropertyListParser.SaveAsXml(values, new FileInfo(Path.Combine(_folder, "Device.plist")));
            Trace.Listeners.Add(_subscribed);
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(_subscribed);
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void Init_ReportsTheFolderDeviceConnected_WithItsNameVersionAndUdid()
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
            Assert.Equal("Bo's iPad", info["DeviceName"]);
            Assert.Equal("15.7", info["ProductVersion"]);
            Assert.Equal(Udid, info["UniqueDeviceID"]);
            Assert.Equal(Udid, monitor.GetPhone(devPtr).GetDeviceUUID());
        }

        [Fact]
        public void Init_WithTheSettingEmpty_ReportsNoDevice()
        {
            AppleMobileDeviceAPI.DeviceFolder = "";
            var monitor = new AppleDeviceMonitorService();
            bool reported = false;
            monitor.NormalConnectionNotification += (s, e) => reported = true;

            Assert.True(monitor.Init());

            Assert.True(_subscribed.Done.Wait(10000));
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
