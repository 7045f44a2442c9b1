using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.MsgModel;
using CommonServiceLocator;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Module.Base.Cache;
using Prism.Events;
using Prism.Ioc;
using Prism.Services.Dialogs;
using Xunit;

namespace Tests.AppleDevice
{
    /// <summary>
    /// PhoneTrans.Module.Base's data cache, which the data-selection pages load a connected device through, on the
    /// folder iPhone (a partial of AppleDeviceTests: the device folder setting is shared).
    /// </summary>
    public partial class AppleDeviceTests
    {
        [Fact]
        public void TheDataCacheLoadsTheConnectediPhoneOnce_AndAgainAfterItIsRemoved()
        {
            // The program's container as PrismApplication makes it (stubs/Prism).
            var registry = (IContainerRegistry)Activator.CreateInstance(typeof(IContainerRegistry).Assembly.GetType("Prism.Unity.UnityContainerExtension"), true);
            registry.RegisterInstance<IEventAggregator>(new EventAggregator());
            registry.RegisterSingleton<IDialogService, DialogService>();
            calriVio.Core.iTunesAPI.AppleMobileDeviceAPI.DeviceFolder = _folder;
            DeviceManager manager = DeviceManager.Instance;
            var connected = new BlockingCollection<string>();
            Action<ConnectedDeviceType, string> onConnected = (type, id) => connected.Add(id);
            manager.ConnectedEvent += onConnected;
            var loaded = new BlockingCollection<MenuItemCategory>();
            var completed = new BlockingCollection<string>();
            EventHandler<LoadDataEventArgs> onLoaded = (s, e) => loaded.Add(e.menuItemCategory);
            EventHandler<LoadDataCompleteEventArgs> onCompleted = (s, e) => completed.Add(e.SerialNumber ?? "loaded");
            DataCacheManager cache = DataCacheManager.Instance;
            cache.LoadDataEvent += onLoaded;
            cache.LoadDataCompleteEvent += onCompleted;
            try
            {
                manager.InitializeDevceiConnection(IntPtr.Zero);
                Assert.True(connected.TryTake(out string udid, 10000));
                var wanted = new List<MenuItemCategory> { MenuItemCategory.Contact, MenuItemCategory.Photo };

                // Nothing cached: the whole device is read on a worker, each category reported as
                // it is stored, then the load's end.
                cache.LoadData(udid, wanted);
                Assert.True(completed.TryTake(out string first, 60000));
                Assert.Equal("loaded", first);
                Assert.Contains(MenuItemCategory.Contact, loaded);
                Assert.Contains(MenuItemCategory.Photo, loaded);
                while (loaded.TryTake(out _)) { }

                // Cached: replayed at once, and the end names the device.
                cache.LoadData(udid, wanted);
                Assert.True(completed.TryTake(out string second, 0));
                Assert.Equal(udid, second);
                Assert.Equal(wanted, loaded);

                // The shell's message for a removed device drops its data: the next request reads
                // the device again.
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<PubSubEvent<DeviceConnectMsg>>()
                    .Publish(new DeviceConnectMsg { ConnectKind = ConnectKind.UnConnect, DeviceSerialNumber = udid });
                cache.LoadData(udid, wanted);
                Assert.True(completed.TryTake(out string third, 60000));
                Assert.Equal("loaded", third);
            }
            finally
            {
                cache.LoadDataEvent -= onLoaded;
                cache.LoadDataCompleteEvent -= onCompleted;
                manager.ReleaseMonitor();
                manager.ConnectedEvent -= onConnected;
            }
        }
    }
}
