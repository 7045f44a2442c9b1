using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using calriVio.Core.iTunesAPI;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.DeviceInfrastructure.Enums;
using calriVio.DeviceInfrastructure.Events;
using PhoneTrans.Enums.DeviceData;
using Xunit;

namespace Tests.AppleDevice
{
    /// <summary>
    /// calriVio.DeviceConnectionManage's device manager as the shell starts it, on the iPhone that AppleDeviceTests lays out
    /// (same class: the AppleDeviceFolder setting is the device layer's). Its Android monitor stops
    /// before any phone here: the phone app's package that it checks first is not shipped.
    /// </summary>
    public partial class AppleDeviceTests
    {
        [Fact]
        public void TheDeviceManagerReportsTheFolderiPhone_UntilItsMonitorIsReleased()
        {
            AppleMobileDeviceAPI.DeviceFolder = _folder;
            DeviceManager manager = DeviceManager.Instance;
            var connected = new BlockingCollection<string>();
            var disconnected = new BlockingCollection<string>();
            Action<ConnectedDeviceType, string> onConnected = (type, id) => connected.Add(type + " " + id);
            Action<ConnectedDeviceType, string> onDisconnected = (type, id) => disconnected.Add(type + " " + id);
            manager.ConnectedEvent += onConnected;
            manager.DisconnectEvent += onDisconnected;
            try
            {
                manager.InitializeDevceiConnection(IntPtr.Zero);

                Assert.True(connected.TryTake(out string device, 10000));
                Assert.Equal("iOS " + Udid, device);
                DeviceBox box = Assert.Single(manager.GetAllDevices());
                Assert.Equal(ConnectedDeviceType.iOS, box.Type);
                Assert.Equal("Ann's iPhone", box.DeviceName);
                Assert.Equal("F2LXK0ABCD12", box.SerialNumber);
                Assert.Equal(DeviceTypeEnum.iPhone, box.DeviceType);
                // Free space and capacity from the device's com.apple.disk_usage values.
                Assert.Equal("iOS 16.4 50 GB/128GB", box.DeviceInfo);
                Assert.Equal(128000000000, box.IPod.DeviceInfo.TotalDiskCapacity);
                Assert.Same(box.IPod, manager.GetDevice(Udid).IPod);
            }
            finally
            {
                manager.ReleaseMonitor();
                manager.ConnectedEvent -= onConnected;
                manager.DisconnectEvent -= onDisconnected;
            }

            Assert.Equal(new[] { "iOS " + Udid }, disconnected);
            Assert.Empty(manager.GetAllDevices());
        }

        [Fact]
        public void WithoutADeviceFolder_TheDeviceManagerReportsNoDevice()
        {
            AppleMobileDeviceAPI.DeviceFolder = "";
            DeviceManager manager = DeviceManager.Instance;
            var androidFailures = new BlockingCollection<DeviceConnectFailedEnum>();
            Action<ConnectedDeviceType, object> onFailed = (type, e) =>
            {
                if (type == ConnectedDeviceType.Android)
                    androidFailures.Add(((ErrorEventArgs)e).DeviceConnectFailedEnum);
            };
            var subscribed = new SubscribedListener();
            Trace.Listeners.Add(subscribed);
            manager.ConnectFailedEvent += onFailed;
            try
            {
                manager.InitializeDevceiConnection(IntPtr.Zero);

                Assert.True(subscribed.Done.Wait(10000));
                Assert.True(androidFailures.TryTake(out DeviceConnectFailedEnum reason, 10000));
                Assert.Equal(DeviceConnectFailedEnum.AdbNotExit, reason);
            }
            finally
            {
                Trace.Listeners.Remove(subscribed);
                manager.ConnectFailedEvent -= onFailed;
            }

            Assert.Empty(manager.GetAllDevices());
        }
    }
}
