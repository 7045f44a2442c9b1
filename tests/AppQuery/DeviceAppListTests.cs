using System;
using System.IO;
using System.Linq;
using calriVio.Core.iTunesSupport.Application;
using calriVio.Service.AppQuery;
using Claunia.PropertyList;
using Prism.Ioc;
using Tests.AppleDevice;
using Xunit;
using AppleMobileDeviceAPI = calriVio.Core.iTunesAPI.AppleMobileDeviceAPI;

namespace Tests.AppQuery
{
    /// <summary>
    /// The apps of the iPhone that the Apple device layer presents for a folder (one app per
    /// Apps/&lt;bundle id&gt;), as the app query (calriVio.Service.AppQuery) lists them for the screens and as the WhatsApp
    /// check (calriVio.Core.iTunesSupport's AppManager.IsAppExist) looks one up, both through the device's installation proxy.
    /// </summary>
    [Collection(AppleDeviceTests.Name)]
    public class DeviceAppListTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void TheDevicesAppsAreListed_WithTheNameAndVersionOfTheirBundle_AndTheirDataSize()
        {
            FolderDevice.Write(_folder, new NSDictionary { { "ProductVersion", "16.4" }, { "UniqueDeviceID", "00008030-0001" }, { "SerialNumber", "F3AB" } });
            string notes = Path.Combine(_folder, "Apps", "com.example.notes");
            Directory.CreateDirectory(Path.Combine(notes, "Notes.app"));
            PropertyListParser.SaveAsXml(new NSDictionary { { "CFBundleDisplayName", "Notes" }, { "CFBundleVersion", "2.1" } }, new FileInfo(Path.Combine(notes, "Notes.app", "Info.plist")));
            Directory.CreateDirectory(Path.Combine(_folder, "Apps", "com.example.todo", "Documents"));
            File.WriteAllBytes(Path.Combine(_folder, "Apps", "com.example.todo", "Documents", "todo.db"), new byte[1000]);
            var (monitor, devPtr) = FolderDevice.Connect(_folder);
            var registry = FolderDevice.Container(monitor);

            var apps = ((IContainerProvider)registry).Resolve<IQueryApp>().GetDeviceAppList(devPtr, true).OrderBy(a => a.BundleID);

            Assert.Equal(new[] { ("com.example.notes", "Notes", "2.1"), ("com.example.todo", "com.example.todo", "1.0") },
                apps.Select(a => (a.BundleID, a.DisplayName, a.DisplayVersion)));
            Assert.Equal(1000, apps.Last().DocumentSize);
            var manager = new AppManager(monitor.GetPhone(devPtr));
            Assert.True(manager.IsAppExist("com.example.todo"));
            Assert.False(manager.IsAppExist("net.whatsapp.WhatsApp"));
        }

        [Fact]
        public void AnAppWithAStoreIdBeyondTheIntRange_KeepsItsStorefrontAndAccount()
        {
            FolderDevice.Write(_folder, new NSDictionary { { "ProductVersion", "16.4" }, { "UniqueDeviceID", "00008030-0001" }, { "SerialNumber", "F3AB" } });
            var (monitor, devPtr) = FolderDevice.Connect(_folder);
            byte[] metadata = System.Text.Encoding.UTF8.GetBytes(new NSDictionary { { "itemId", 6443411111L }, { "s", 143441 }, { "AppleID", "bob@example.com" } }.ToXmlPropertyList());
            byte[] list = calriVio.Utilities.Plist.PListReadWrite.writeBinary(new System.Collections.Generic.Dictionary<string, object> { { "com.example.maps", new System.Collections.Generic.Dictionary<string, object> { { "iTunesMetadata", metadata } } } });
            var manager = new AppManager(monitor.GetPhone(devPtr));

            var app = ((System.Collections.Generic.List<ApplicationEntry>)typeof(AppManager).GetMethod("PraseAppXml", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(manager, new object[] { list })).Single();

            Assert.Equal(("143441", "bob@example.com"), (app.AppStroreFront, app.AppStoreID));
        }
    }
}
