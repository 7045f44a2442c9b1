using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.AppTransPackage;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.iTunesBackup.DataExtract.ManifestExtractService;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
using Claunia.PropertyList;
using Tests.AppleDevice;
using Tests.iOSDb;
using Xunit;
using AppleMobileDeviceAPI = calriVio.Core.iTunesAPI.AppleMobileDeviceAPI;

namespace Tests.AppDataTransfer
{
    /// <summary>
    /// The install screen's job (AppTrans.Module.Install → calriVio.Service.iTunesBackup.AppDataTransfer InstallAppToiOS) with an AppTrans package of an app and
    /// its data, on the iPhone that the Apple device layer presents for a folder: the app goes to
    /// the device's installer, the data into a backup that the device's restore is given. The
    /// device's installer and backup service are not rebuilt, so both end in the code's own errors.
    /// </summary>
    [Collection(AppleDeviceTests.Name)]
    public class InstallAppToiOSTests : IDisposable
    {
        private const string Udid = "00008101-000A1B2C3D4E5F60";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public InstallAppToiOSTests()
        {
            var values = new NSDictionary
            {
                { "DeviceName", "Bo's iPhone" }, { "ProductVersion", "16.4" }, { "BuildVersion", "20E247" },
                { "ProductType", "iPhone14,5" }, { "UniqueDeviceID", Udid }, { "SerialNumber", "G0NZK1XYZ" },
            };
            FolderDevice.Write(Path.Combine(_folder, "device"), values);
        }

        public void Dispose()
        {
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        /// <summary>An app package, made in the folder as the backup screen packs it: the app's store details, its IPA and its files.</summary>
        internal static string AppTransPackage(string folder)
        {
            string staging = Path.Combine(folder, "Notes");
            Directory.CreateDirectory(Path.Combine(staging, "Payload"));
            var metadata = new Dictionary<string, object>() { { "softwareVersionBundleId", "com.example.notes" }, { "itemName", "Notes" }, { "bundleVersion", "2.1" } };
            using (var ipa = new ZipArchive(File.Create(Path.Combine(staging, "Payload", "Notes.ipa")), ZipArchiveMode.Create))
            {
                byte[] plist = PListReadWrite.writeBinary(metadata);
                using (var entry = ipa.CreateEntry("iTunesMetadata.plist").Open())
                    entry.Write(plist, 0, plist.Length);
                ipa.CreateEntry("Payload/Notes.app/Notes");
            }
            metadata["Manifest"] = new Dictionary<string, object>()
            {
                { "BackupKeyBag", new byte[] { 1, 2, 3 } },
                { "Applications", new Dictionary<string, object>() { { "com.example.notes", new Dictionary<string, object>() { { "CFBundleIdentifier", "com.example.notes" } } } } },
            };
            PListReadWrite.writeBinary(metadata, Path.Combine(staging, "iTunesMetadata.plist"));
            string notes = Path.Combine(folder, "notes.txt");
            File.WriteAllText(notes, "my notes");
            var files = new List<ManifestDataModel>() { new ManifestDataModel(new MBFileRecord() { Domain = "AppDomain-com.example.notes", Path = "Documents/notes.txt" }) { FileBackUpPath = notes, IsFile = true, IsFileExist = true } };
            string package = Path.Combine(folder, "Notes.apptrans");
            new AppTransPackageService().CreateAppTransMapPackage(files, staging, package);
            return package;
        }

        [Fact]
        public void AnAppWithItsData_GoesToTheInstaller_AndIntoTheBackupTheRestoreIsGiven()
        {
            var (monitor, devPtr) = FolderDevice.Connect(Path.Combine(_folder, "device"));
            // The program's container (stubs/Prism) with the services registered as the start registers them.
            FolderDevice.Container(monitor);
            string package = AppTransPackage(_folder);
            var service = new AppDataTransferService();
            var errors = new List<string>();
            var appTypes = new List<int>();
            var restoreCodes = new List<int>();
            var completed = new List<bool>();
            service.ErrorEvent += (name, message) => errors.Add(name + ": " + message);
            service.CheckAppTypeEvent += appTypes.Add;
            service.TransferBackupOrRestoreHandle += (code, message) => restoreCodes.Add(code);
            service.CompleteEvent += completed.Add;

            service.InstallAppToiOS(devPtr, new List<string>() { package });

            // The IPA is put on the device for its installer, which refuses it; that is no signing
            // mismatch, so it is reported as an install error.
            Assert.Equal(new[] { "Notes.ipa: MSG_App_Install_Error" }, errors);
            Assert.True(File.Exists(Path.Combine(_folder, "device", "Media", "PublicStaging", "com.example.notes.app")));
            Assert.Equal(new[] { 3 }, appTypes);
            // The backup for the device's restore: its manifest, status and the app's file under its key.
            string backup = Path.Combine(ApplicationTool.GetApplicationCachePath(), Udid);
            var manifest = (Dictionary<string, object>)PListReadWrite.readPlist(Path.Combine(backup, "Manifest.plist"));
            Assert.Equal("Bo's iPhone", ((Dictionary<string, object>)manifest["Lockdown"])["DeviceName"]);
            Assert.True(((Dictionary<string, object>)manifest["Applications"]).ContainsKey("com.example.notes"));
            Assert.Equal(false, ((Dictionary<string, object>)PListReadWrite.readPlist(Path.Combine(backup, "Status.plist")))["IsFullBackup"]);
            string key = BackupFolder.FileKey("AppDomain-com.example.notes", "Documents/notes.txt");
            Assert.Equal("my notes", File.ReadAllText(Path.Combine(backup, key.Substring(0, 2), key)));
            // Its index, made from the shipped Manifest.db template, lists the file as calriVio.Service.iTunesBackup.DataExtract reads it.
            var listed = mbdb.ReadMBSqliteDB(Path.Combine(backup, "Manifest.db"));
            Assert.Contains(listed, f => f.Domain == "AppDomain-com.example.notes" && f.Path == "Documents/notes.txt");
            // The device's backup service does not start: the restore ends failed.
            Assert.Equal(new[] { -808 }, restoreCodes);
            Assert.False(completed[0]);
        }
    }
}
