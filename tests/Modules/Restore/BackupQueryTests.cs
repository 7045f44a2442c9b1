using System;
using System.IO;
using System.Linq;
using calriVio.Service.BackupQuery;
using calriVio.Service.BackupQuery.Services.Google.Model;
using Claunia.PropertyList;
using Xunit;

namespace Tests.Modules.Restore
{
    /// <summary>
    /// The backups the restore module starts from, as its view models ask IBackupQuery for them
    /// (BackupQueryService, which the module registers): the iTunes backups in iTunes' backup folder
    /// under the application data folder (a temporary folder here), and the WhatsApp backups of a
    /// Google account.
    /// </summary>
    [Collection(AppDataFolder.Name)]
    public class BackupQueryTests
    {
        static BackupQueryTests()
        {
            AppDataFolder.Use();
        }

        [Fact]
        public void TheiTunesBackupsOnThisComputerAreListedFromTheirInfoPlist()
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Apple Computer", "MobileSync", "Backup");
            string backup = Path.Combine(root, "00008030-001A2B3C");
            string notABackup = Path.Combine(root, "Notes");
            Directory.CreateDirectory(backup);
            Directory.CreateDirectory(notABackup);
            try
            {
                var info = new NSDictionary();
                info.Add("Device Name", new NSString("Ann's iPhone"));
                info.Add("Product Version", new NSString("15.4"));
                info.Add("Product Type", new NSString("iPhone14,2"));
                info.Add("Serial Number", new NSString("F2LX"));
                info.Add("Last Backup Date", new NSDate(new DateTime(2022, 4, 15, 10, 0, 0, DateTimeKind.Utc)));
                info.Add("Installed Applications", new NSArray(new NSString("net.whatsapp.WhatsApp"), new NSString("jp.naver.line")));
                PropertyListParser.SaveAsXml(info, new FileInfo(Path.Combine(backup, "Info.plist")));
                PropertyListParser.SaveAsXml(new NSDictionary(), new FileInfo(Path.Combine(backup, "Manifest.plist")));
                // Info.plist alone, with no iTunes manifest, is no backup.
                PropertyListParser.SaveAsXml(info, new FileInfo(Path.Combine(notABackup, "Info.plist")));

                IBackupQuery query = new BackupQueryService();
                var list = query.GetiTunesBackupList();

                Assert.DoesNotContain(list, b => b.LocalPath == notABackup);
                var found = Assert.Single(list, b => b.LocalPath == backup);
                Assert.Equal("Ann's iPhone", found.DeviceName);
                Assert.Equal(new Version(15, 4), found.Version);
                Assert.Equal("iPhone14,2", found.DeviceModel);
                Assert.Equal("F2LX", found.SerialNumber);
                Assert.Equal(2, found.AppCount);
                Assert.Equal(1650016800, found.CreateDate);
                Assert.Equal(new DirectoryInfo(backup).GetFiles().Sum(f => f.Length), found.TotalSize);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void AGoogleAccountIsNotSignedInSoItsBackupsAreNotListed()
        {
            var client = new BackupQueryService().InitGoogleBackupClient();
            WhatsAppResultCodeEnum? error = null;
            bool listed = false;
            client.ErrorResultEvent += code => error = code;
            client.InfoResultEvent += backups => listed = true;

            client.GetInfo(new WhatsAppAccount() { Email = "ann@example.com", Password = "secret" });

            Assert.Equal(WhatsAppResultCodeEnum.ACCOUNT_PASSWORD_ERROR, error);
            Assert.False(listed);
        }
    }
}
