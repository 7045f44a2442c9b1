using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AppTrans.Interactive.Enums.AppDownload;
using calriVio.Downloader.Business;
using calriVio.Internet.NetworkToolkit;
using calriVio.Service.AppDownload;
using calriVio.Service.AppStore;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;
using CommonServiceLocator;
using Prism.Ioc;
using Xunit;

namespace Tests.AppDownload
{
    public class AppDownloadTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "AppDownload" + Guid.NewGuid().ToString("N"));
        private readonly List<AppDownloadModel> _completed = new List<AppDownloadModel>();
        private readonly IAppDownload _appDownload;

        public AppDownloadTests()
        {
            // The program's container (stubs/Prism, as PrismApplication makes it at start-up), which
            // sets ServiceLocator; the services registered as the modules register them.
            var registry = (IContainerRegistry)Activator.CreateInstance(typeof(IContainerRegistry).Assembly.GetType("Prism.Unity.UnityContainerExtension"), true);
            registry.RegisterSingleton<IAppStore, AppStoreService>();
            registry.RegisterSingleton<IDownload, Downloader>();
            registry.RegisterSingleton<IAppDownload, AppDownloadService>();
            _appDownload = ServiceLocator.Current.GetInstance<IAppDownload>();
            _appDownload.InitializationThread();
            ResultDataManager.ClearRecord();
        }

        public void Dispose()
        {
            ResultDataManager.ClearRecord();
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        private AppDownloadModel App(string name)
        {
            return new AppDownloadModel
            {
                AppStoreID = "someone@example.com",
                SalableAdamID = "284882215",
                TaskId = Guid.NewGuid().ToString(),
                CancelToken = new CancellationTokenSource(),
                PackageName = name + ".ipa",
                SaveFolder = Path.Combine(_folder, name, "Payload"),
                Complete = _completed.Add,
            };
        }

        [Fact]
        public void DownloadApp_WithNoStoreAccountSignedIn_GetsNoLinkAndFails()
        {
            var app = App("Notes");

            _appDownload.DownloadApp(new List<AppDownloadModel> { app });

            Assert.Equal(new[] { app }, _completed);
            Assert.False(app.Result);
            Assert.Equal(AppDownloadErrorEnum.GetURLError, app.ResultType);
            Assert.Null(app.SavePath);
            Assert.False(File.Exists(Path.Combine(app.SaveFolder, app.PackageName)));
            var record = Assert.Single(ResultDataManager.Instance.ResultList);
            Assert.Equal(TransmissionType.Download, record.FailedLocation);
            Assert.Equal("Notes.ipa", record.TransferItem);
        }

        [Fact]
        public void DownloadApp_AfterSkip_MarksEveryAppSkippedWithoutDownloading()
        {
            _appDownload.SkipThread(new ThreadHandle { IsSkip = true });
            var apps = new List<AppDownloadModel> { App("Notes"), App("Maps") };

            _appDownload.DownloadApp(apps);

            Assert.All(apps, a => Assert.Equal(AppDownloadErrorEnum.TaskSkip, a.ResultType));
            Assert.Empty(_completed);
            Assert.Empty(ResultDataManager.Instance.ResultList);
        }
    }
}
