using System;
using System.IO;
using System.Threading;
using calriVio.Downloader.Business;
using calriVio.Internet.NetworkToolkit;
using calriVio.Service.AppDownload;
using calriVio.Service.AppInstall;
using calriVio.Service.AppQuery;
using calriVio.Service.AppStore;
using calriVio.Service.AppTransPackage;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android;
using calriVio.Service.MobileDeviceMonitor.Services.Apple;
using Claunia.PropertyList;
using Prism.Ioc;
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
        /// <summary>Makes the folder an iPhone's: its storage and its Device.plist with the given values.</summary>
        public static void Write(string folder, NSDictionary values)
        {
            Directory.CreateDirectory(Path.Combine(folder, "Media"));
            PropertyListParser.SaveAsXml(values, new FileInfo(Path.Combine(folder, "Device.plist")));
        }

        /// <summary>
        /// The program's container (stubs/Prism), holding the connected device's monitor and the
        /// services the tool modules resolve, registered as the start (PhoneTrans.Shell IOCRegister) registers them.
        /// </summary>
        public static IContainerRegistry Container(IAppleDeviceMonitor monitor)
        {
            var registry = (IContainerRegistry)Activator.CreateInstance(typeof(IContainerRegistry).Assembly.GetType("Prism.Unity.UnityContainerExtension"), true);
            registry.RegisterInstance<IAppleDeviceMonitor>(monitor);
            registry.RegisterSingleton<IAndroidDeviceMonitor, AndroidDeviceMonitorSerivce>();
            registry.RegisterSingleton<IAppStore, AppStoreService>();
            registry.RegisterSingleton<IAppDownload, AppDownloadService>();
            registry.RegisterSingleton<IDownload, Downloader>();
            registry.RegisterSingleton<IQueryApp, QueryAppService>();
            registry.RegisterSingleton<IAppDataTransfer, AppDataTransferService>();
            registry.RegisterSingleton<IAppInstall, AppInstallService>();
            registry.RegisterSingleton<IAppTransPackage, AppTransPackageService>();
            return registry;
        }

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
