using System;
using System.IO;
using System.Linq;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.DeviceData;
using calriVio.DB.BackupRecord;
using calriVio.Interactive.Models.BackupModel;
using calriVio.Service.iTunesBackup.DataExtract.BackupRecord;
using calriVio.Utilities.PTApplication;
using Xunit;

namespace Tests.BackupDataExtract
{
    /// <summary>
    /// The record of the backups made on this computer (what the restore screen lists) and of the
    /// Google Drive backups downloaded to it, in the application data folder (pointed at a
    /// temporary folder here; Mono reads it from XDG_CONFIG_HOME).
    /// </summary>
    [Collection(AppDataFolder.Name)]
    public class BackupRecordServiceTests
    {
        static BackupRecordServiceTests()
        {
            AppDataFolder.Use();
        }

        [Fact]
        public void AMadeBackupIsListedUntilItIsDeleted()
        {
            var service = BackupRecordService.Instance;
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            service.InsertBackupRecord(new BackupInfoModel()
            {
                Version = new Version(15, 4), DeviceName = "Ann's iPhone", LocalPath = path, SerialNumber = "F2LX",
                TotalSize = 1 << 20, AppCount = 3, BackupSourceType = DeviceTypeEnum.iPhone, AppDataType = AppDataType.AppData,
                CreateDate = 1650000000, CreateDatetimeStr = "2022-04-15",
            });

            var record = service.GetBackupRecords().Single(r => r.LocalPath == path);
            Assert.Equal(new Version(15, 4), record.Version);
            Assert.Equal("Ann's iPhone", record.DeviceName);
            Assert.Equal(1 << 20, record.TotalSize);
            Assert.Equal(DeviceTypeEnum.iPhone, record.BackupSourceType);
            Assert.Equal(AppDataType.AppData, record.AppDataType);

            service.DeleteBackupRecord(record.ID);
            Assert.DoesNotContain(service.GetBackupRecords(), r => r.LocalPath == path);
        }

        [Fact]
        public void ARecordWithAVersionThatDoesNotParse_LeavesTheOtherRecordsListed()
        {
            var service = BackupRecordService.Instance;
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string other = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            service.InsertBackupRecord(new BackupInfoModel() { Version = new Version(15, 4), DeviceName = "Ann's iPhone", LocalPath = path });
            using (var db = new BackupInfoRecordDb(Path.Combine(ApplicationTool.GetAPPDATAPath(), "Backup", "BackupInfoRecord")))
            {
                db.InsertBackupInfo(new BackupInfo() { VERSION = "15", SOURCEDEVICEDISPLAYNAME = "Bo's iPad", SAVEPATH = other });
            }

            service.GetBackupRecords();
            var records = service.GetBackupRecords();
            Assert.Equal(new Version(15, 4), records.Single(r => r.LocalPath == path).Version);
            Assert.Null(records.Single(r => r.LocalPath == other).Version);

            records.Where(r => r.LocalPath == path || r.LocalPath == other).ToList().ForEach(r => service.DeleteBackupRecord(r.ID));
        }

        [Fact]
        public void ADownloadedGoogleBackupKeepsWhatWasReadFromIt()
        {
            var service = BackupRecordService.Instance;
            int id = service.InsertGoogleBackupInfo(new GoogleBackupInfo() { GoogleAccount = "ann@example.com", name = "15550001", size = "2 MiB", time = "2022-04-15 10:00:00" });
            service.UpdateGoogleBackup(id, 4, 7);
            service.UpdateGoogleBackup(id, new byte[] { 9, 9 });

            var backup = service.GetGoogleBackups().Single(b => b.ID == id);
            Assert.Equal("ann@example.com", backup.GoogleAccount);
            Assert.Equal(4, backup.CallCount);
            Assert.Equal(7, backup.ChatCount);
            Assert.Equal(new byte[] { 9, 9 }, backup.key);

            service.DeleteGoogleBackupRecord(id);
            Assert.DoesNotContain(service.GetGoogleBackups(), b => b.ID == id);
        }
    }
}
