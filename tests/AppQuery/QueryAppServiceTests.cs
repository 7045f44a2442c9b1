using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Claunia.PropertyList;
using calriVio.Service.AppQuery;
using calriVio.Service.AppStore;
using Prism.Ioc;
using Tests.iOSDb;
using Xunit;

namespace Tests.AppQuery
{
    /// <summary>
    /// An iTunes backup of two apps, with the store account that got them (Accounts3.sqlite).
    /// </summary>
    public sealed class TwoAppBackup : IDisposable
    {
        public const string Notes = "com.example.notes";

        public TwoAppBackup()
        {
            Backup = new BackupFolder("15.4.1");
            var info = new NSDictionary();
            info.Add("Product Version", new NSString("15.4.1"));
            info.Add("Installed Applications", new NSArray(new NSString(Notes), new NSString("com.example.chat")));
            PropertyListParser.SaveAsXml(info, new FileInfo(Path.Combine(Backup.Path, "Info.plist")));
            Backup.AddDatabase("HomeDomain", "Library/Accounts/Accounts3.sqlite",
                "CREATE TABLE ZACCOUNTTYPE (Z_PK INTEGER PRIMARY KEY, ZIDENTIFIER TEXT)",
                "CREATE TABLE ZACCOUNT (Z_PK INTEGER PRIMARY KEY, ZUSERNAME TEXT, ZACCOUNTTYPE INTEGER)",
                "CREATE TABLE ZACCOUNTPROPERTY (Z_PK INTEGER PRIMARY KEY, ZOWNER INTEGER, ZKEY TEXT, ZVALUE BLOB)",
                "INSERT INTO ZACCOUNTTYPE VALUES (1, 'com.apple.account.iTunesStore')",
                "INSERT INTO ZACCOUNT VALUES (1, 'someone@example.com', 1)");
            Backup.AddFile("AppDomain-" + Notes, "Documents");
            Backup.AddFile("AppDomain-" + Notes, "Documents/notes.db", new byte[] { 1, 2, 3 });
            Backup.AddFile("AppDomainGroup-group." + Notes, "shared.plist", new byte[] { 4 });
            Backup.AddFile("AppDomainPlugin-" + Notes + ".widget", "widget.plist", new byte[] { 5 });
            Backup.AddFile("AppDomain-com.example.chat", "Library/chat.db", new byte[] { 6 });
        }

        public BackupFolder Backup { get; }

        public void Dispose()
        {
            Backup.Dispose();
        }
    }

    /// <summary>
    /// The app query (calriVio.Service.AppQuery) as the program registers it at start, with the App Store stand-in. The
    /// account read from a backup goes through the backup records, in the application-data folder.
    /// </summary>
    [Collection(AppDataFolder.Name)]
    public class QueryAppServiceTests : IClassFixture<TwoAppBackup>
    {
        private readonly TwoAppBackup _backup;
        private readonly IQueryApp _queryApp;

        public QueryAppServiceTests(TwoAppBackup backup)
        {
            _backup = backup;
            var registry = (IContainerRegistry)Activator.CreateInstance(typeof(IContainerRegistry).Assembly.GetType("Prism.Unity.UnityContainerExtension"), true);
            registry.RegisterSingleton<IAppStore, AppStoreService>();
            registry.RegisterSingleton<IQueryApp, QueryAppService>();
            _queryApp = ((IContainerProvider)registry).Resolve<IQueryApp>();
        }

        [Fact]
        public void ListsTheAppsOfAniTunesBackup_AndTheFilesOfEach()
        {
            var (queryKey, apps) = _queryApp.GetAppList(_backup.Backup.Path, false);

            Assert.NotEqual("", queryKey);
            Assert.Equal(new[] { TwoAppBackup.Notes, "com.example.chat" }, apps.Select(a => a.BundleID));
            // Every app carries the store account of the backup.
            Assert.All(apps, a => Assert.Equal("someone@example.com", a.AppStoreID));

            // An app's files are those of every domain that names it: its own, its groups' and its
            // plug-ins'.
            var files = _queryApp.GetAppDetailList(queryKey, new List<string> { TwoAppBackup.Notes })[TwoAppBackup.Notes];
            Assert.Equal(new[] { "Documents", "Documents/notes.db", "shared.plist", "widget.plist" }, files.Select(f => f.FilePath).OrderBy(p => p));
        }

        [Fact]
        public void AnAppsGroupFiles_ComeOnlyThroughTheGroupsNamedForIt_WhenGroupsAreGiven()
        {
            string queryKey = _queryApp.GetAppList(_backup.Backup.Path, false).queryKey;
            var groups = new Dictionary<string, List<string>> { { TwoAppBackup.Notes, null } };

            var files = _queryApp.GetAppDetailList(queryKey, groups)[TwoAppBackup.Notes];
            Assert.DoesNotContain("shared.plist", files.Select(f => f.FilePath));

            groups[TwoAppBackup.Notes] = new List<string> { "group." + TwoAppBackup.Notes };
            files = _queryApp.GetAppDetailList(queryKey, groups)[TwoAppBackup.Notes];
            Assert.Contains("shared.plist", files.Select(f => f.FilePath));
        }

        [Fact]
        public void AnAppsFiles_AreShownAsFolders_WithItsGroupsAndPlugInsApart()
        {
            string queryKey = _queryApp.GetAppList(_backup.Backup.Path, false).queryKey;

            var root = _queryApp.GetAppDataDirectory(queryKey, TwoAppBackup.Notes);

            Assert.Equal("Root", root.Name);
            var documents = root.Child.Single(c => c.Name == "Documents");
            Assert.False(documents.IsFile);
            var notes = documents.Child.Single();
            Assert.Equal(("notes.db", true, Path.Combine("Root", "Documents")), (notes.Name, notes.IsFile, notes.CurrentDirectory));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(notes.LocalBackupPath));
            Assert.Equal("shared.plist", root.Child.Single(c => c.Name == "AppGroups").Child.Single(g => g.Name == "group." + TwoAppBackup.Notes).Child.Single().Name);
            Assert.Equal("widget.plist", root.Child.Single(c => c.Name == "AppPlugins").Child.Single(g => g.Name == TwoAppBackup.Notes + ".widget").Child.Single().Name);
            Assert.Equal(3, root.Child.Count);
        }

        [Fact]
        public void NothingIsListed_ForAppsTheStoreDoesNotKnow_OrForAFolderThatIsNoBackup()
        {
            // Looked up in the store (as for an original iTunes backup), the apps the store doesn't
            // answer for are left out: the stand-in answers for none.
            string queryKey = _queryApp.GetEncryptBackupQueryKey(_backup.Backup.Path, null);
            Assert.NotEqual("", queryKey);
            Assert.Empty(_queryApp.GetAppListByQueryKey(queryKey));

            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var (noKey, apps) = _queryApp.GetAppList(folder, false);
                Assert.Equal(("", 0), (noKey, apps.Count));
            }
            finally
            {
                Directory.Delete(folder);
            }
        }

        [Fact]
        public void ListsTheAppsOfAnAppTransBackup_FromItsInfoPlist()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var app = new NSDictionary();
                app.Add("name", new NSString("Notes"));
                app.Add("version", new NSString("2.1"));
                app.Add("appSize", new NSNumber(1000));
                app.Add("documentSize", new NSNumber(20));
                app.Add("appleID", new NSString("someone@example.com"));
                app.Add("Icon", new NSString(Convert.ToBase64String(new byte[] { 7, 8 })));
                app.Add("fileName", new NSString("Notes.apptrans"));
                var info = new NSDictionary();
                info.Add(TwoAppBackup.Notes, app);
                // The kind of backup that calriVio.Service.iTunesBackup.AppDataTransfer writes.
                info.Add("Backup Type", new NSNumber(204));
                PropertyListParser.SaveAsBinary(info, new FileInfo(Path.Combine(folder, "Info.plist")));

                var notes = _queryApp.GetAppList(folder, false).appList.Single();

                Assert.Equal((TwoAppBackup.Notes, "Notes", "2.1", 1000L, 20L, "someone@example.com"),
                    (notes.BundleID, notes.DisplayName, notes.DisplayVersion, notes.Size, notes.DocumentSize, notes.AppStoreID));
                Assert.Equal(new byte[] { 7, 8 }, notes.IconBytes);
                Assert.Equal(Path.Combine(folder, "Notes.apptrans"), notes.LocalPath);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
