using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using calriVio.Service.AppInstall;
using calriVio.Service.AppTransPackage;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android;
using Prism.Ioc;
using Tests.AppleDevice;
using Xunit;

namespace Tests.Modules.Install
{
    /// <summary>
    /// The install module (AppTrans.Module.Install) on an Android phone, through the calls its view models make
    /// (they hold WPF types, which Mono can't load): the chosen files sorted by kind and ordered as
    /// the connection step orders them, AppTrans packages taken out as the install step does, then
    /// calriVio.Service.iTunesBackup.AppDataTransfer's InstallAppToAndroid. The phone app on the phone is not rebuilt, so no phone answers.
    /// </summary>
    [Collection(AppleDeviceTests.Name)]
    public class InstallModuleTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public InstallModuleTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string Zip(string name, string entry)
        {
            string path = Path.Combine(_folder, name);
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry(entry).Open()))
                writer.Write(entry);
            return path;
        }

        [Fact]
        public void PackagesForAnAndroidPhone_AreSortedTakenOutAndEachReportedFailed_WhenThePhoneAppIsOutOfReach()
        {
            string apk = Zip("notes.apk", "AndroidManifest.xml");
            string androidBackup = Zip("chat.apptrans", "chat.apk");
            string iPhonePack = Zip("Notes.apptrans", "Payload/Notes.ipa");
            var analyse = new AnalysePack();

            // DeviceConnectionViewModel.OnTransferApp: the kinds an Android phone takes, in its order.
            var packages = analyse.Analyse(new List<string> { apk, androidBackup });
            var packsPath = new List<string>();
            packsPath.AddRange(packages[PackFileEunm.AppTransBackup]);
            packsPath.AddRange(packages[PackFileEunm.AppTrans]);
            packsPath.AddRange(packages[PackFileEunm.Apk]);
            packsPath.AddRange(packages[PackFileEunm.Xapk]);
            Assert.Equal(new[] { androidBackup, apk }, packsPath);
            // Only iPhone packs chosen: the step refuses them for an Android phone.
            var iPhoneOnly = analyse.Analyse(new List<string> { iPhonePack });
            Assert.True(iPhoneOnly[PackFileEunm.AppTrans].Any() && !iPhoneOnly[PackFileEunm.AppTransBackup].Any()
                && !iPhoneOnly[PackFileEunm.Apk].Any() && !iPhoneOnly[PackFileEunm.Xapk].Any());

            // TransferAppViewModel.ExtractFileFromAppTransPack: each AppTrans package by the package it holds.
            string saveDir = Path.Combine(_folder, Guid.NewGuid().ToString());
            Directory.CreateDirectory(saveDir);
            for (int i = 0; i < packsPath.Count; i++)
            {
                if (packsPath[i].EndsWith(".apptrans"))
                    packsPath[i] = analyse.ExtrationSignleFile(packsPath[i], saveDir);
            }
            Assert.Equal(new[] { "chat.apk", "notes.apk" }, packsPath.Select(Path.GetFileName));

            // The services as the start registers them; no phone is connected to the monitor.
            var registry = (IContainerRegistry)Activator.CreateInstance(typeof(IContainerRegistry).Assembly.GetType("Prism.Unity.UnityContainerExtension"), true);
            registry.RegisterInstance<IAndroidDeviceMonitor>(new AndroidDeviceMonitorSerivce());
            registry.RegisterSingleton<IAppInstall, AppInstallService>();
            var service = new AppDataTransferService();
            var errors = new List<string>();
            service.ErrorEvent += (name, message) => errors.Add(name + ": " + message);

            service.InstallAppToAndroid("R58M123ABC", packsPath);

            // Every package failed: the install step counts the run as failed.
            Assert.Equal(new[] { "chat.apk", "notes.apk" }.Select(n => n + ": MSG_App_Install_Error"), errors);
        }
    }
}
