using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using calriVio.Core.Backup.DataExtract;
using calriVio.Core.Backup.DataExtract.ManifestExtractService;
using calriVio.Utilities.Plist;
using Tests.iOSDb;
using Xunit;

namespace Tests.BackupExtract
{
    /// <summary>
    /// The backup's file index as the extract services query it: records by domain and path,
    /// each with where its content is stored and what the index says of it.
    /// </summary>
    [Collection(AppDataFolder.Name)]
    public class ManifestManageTests
    {
        private const string Attachment = "Library/SMS/Attachments/0b/11/IMG_0002.jpeg";

        internal static Dictionary<string, object> Uid(long index)
        {
            return new Dictionary<string, object>() { { "CF$UID", index } };
        }

        internal static Dictionary<string, object> Class(params string[] names)
        {
            return new Dictionary<string, object>() { { "$classname", names[0] }, { "$classes", names.ToList<object>() } };
        }

        [Fact]
        public void ReadsTheIndexOfAnIOS15BackupByDomainAndPath()
        {
            using (var backup = new BackupFolder("15.0"))
            {
                // An encrypted backup's record: its file key behind the protection class.
                byte[] fileKey = new byte[] { 3, 0, 0, 0 }.Concat(Enumerable.Repeat((byte)7, 40)).ToArray();
                byte[] archive = PListReadWrite.writeBinary(new Dictionary<string, object>()
                {
                    { "$archiver", "NSKeyedArchiver" },
                    { "$version", 100000 },
                    { "$top", new Dictionary<string, object>() { { "root", Uid(1) } } },
                    { "$objects", new List<object>()
                        {
                            "$null",
                            new Dictionary<string, object>()
                            {
                                { "$class", Uid(4) }, { "Mode", 0x81A4 }, { "Size", 3L }, { "ProtectionClass", 3 },
                                { "InodeNumber", 812L }, { "UserID", 501 }, { "GroupID", 501 }, { "LastModified", 1650000000 },
                                { "RelativePath", Uid(2) }, { "EncryptionKey", Uid(3) },
                            },
                            Attachment,
                            new Dictionary<string, object>() { { "$class", Uid(5) }, { "NS.data", fileKey } },
                            Class("MBFile", "NSObject"),
                            Class("NSMutableData", "NSData", "NSObject"),
                        }
                    },
                });
                string stored = backup.AddFile("MediaDomain", Attachment, new byte[] { 1, 2, 3 }, archive);
                backup.AddFile("CameraRollDomain", "Media/DCIM/100APPLE/IMG_0003.HEIC");
                backup.AddDatabase("HomeDomain", "Library/SMS/sms.db", "CREATE TABLE message (ROWID INTEGER PRIMARY KEY)");

                var picture = ManifestManage.Instence.ReadManifestDataList(backup.Path, r => r.Domain == "MediaDomain" && r.Path.StartsWith("Library/SMS")).Single();
                Assert.Equal(stored, picture.FileBackUpPath);
                Assert.True(picture.IsFileExist);
                Assert.Equal("IMG_0002.jpeg", picture.FileName);
                Assert.Equal(3, picture.FileSize);
                Assert.Equal(1, picture.FileType);
                Assert.True(picture.MbFileRecord.is_regular_file());
                Assert.Equal(3, picture.MbFileRecord.FileLength);
                Assert.Equal(3, picture.MbFileRecord.ProtectionClass);
                Assert.Equal(812UL, picture.MbFileRecord.inode);
                Assert.Equal(fileKey, picture.Encryption_Key);

                // Listed but not in the backup: where it would be stored, and that it is missing.
                var photo = ManifestManage.Instence.ReadManifestDataList(backup.Path, r => r.Domain == "CameraRollDomain").Single();
                Assert.False(photo.IsFileExist);
                Assert.Equal(Path.Combine(backup.Path, photo.MbFileRecord.key.Substring(0, 2), photo.MbFileRecord.key), photo.FileBackUpPath);

                // A changed index is read again.
                backup.AddFile("HomeDomain", "Library/Notes/notes.sqlite");
                Assert.Equal(4, ManifestManage.Instence.ReadManifestDataList(backup.Path).Count);
                Assert.Equal("Library/Notes/notes.sqlite", ManifestManage.Instence.GetSignleFileRecord(backup.Path, BackupFolder.FileKey("HomeDomain", "Library/Notes/notes.sqlite")).Path);
            }
        }

        [Fact]
        public void ReadsTheMbdbIndexOfAnIOS9Backup()
        {
            using (var backup = OldBackup(out byte[] hash))
            {
                string key = BackupFolder.FileKey("HomeDomain", "Library/SMS/sms.db");
                File.WriteAllBytes(Path.Combine(backup.Path, key), new byte[5]);

                var models = ManifestManage.Instence.ReadManifestDataList(backup.Path);
                var sms = models.Single(m => m.FilePath == "Library/SMS/sms.db");
                // Below iOS 10 the files lie in the backup folder itself.
                Assert.Equal(Path.Combine(backup.Path, key), sms.FileBackUpPath);
                Assert.True(sms.IsFileExist);
                Assert.Equal(key, sms.MbFileRecord.key);
                Assert.Equal(5, sms.MbFileRecord.FileLength);
                Assert.Equal(4, sms.MbFileRecord.ProtectionClass);
                Assert.Equal(string.Concat(hash.Select(b => b.ToString("x2"))), sms.MbFileRecord.DataHash);
                Assert.Equal(1500000001, sms.MbFileRecord.bTimeSpan);

                var folder = models.Single(m => m.FileDomain == "MediaDomain").MbFileRecord;
                Assert.True(folder.is_directory());
                Assert.Null(folder.DataHash);
                Assert.Equal(1, folder.PropertyCount);
            }
        }

        [Fact]
        public void AnMbdbIndexIsWrittenBackWithAFilesNewContent()
        {
            using (var backup = OldBackup(out _))
            {
                string current = Path.Combine(backup.Path, "Manifest.mbdb");
                var records = mbdb.ReadMBDB(backup.Path);
                var sms = records.Single(r => r.Path == "Library/SMS/sms.db");
                string content = Path.Combine(backup.Path, sms.key);
                byte[] store = Encoding.UTF8.GetBytes("new store");
                File.WriteAllBytes(content, store);
                string hash = mbdb.UpdateMBDBContentFileInfo(content, sms);

                string written = Path.Combine(backup.Path, "Manifest-1.mbdb");
                Assert.True(mbdb.WriteMBDB(records, current, written));

                var read = mbdb.ReadMBDB(written);
                Assert.Equal(records.Select(r => r.key), read.Select(r => r.key));
                Assert.Equal(9, read[0].FileLength);
                Assert.Equal(string.Concat(SHA1.Create().ComputeHash(store).Select(b => b.ToString("x2"))), read[0].DataHash);
                Assert.Equal(hash, read[0].DataHash);
                // The other record, its properties with it, is written as it was read.
                Assert.Equal(records[1].data, read[1].data);
                Assert.Equal(records[1].propertybyte, read[1].propertybyte);
            }
        }

        [Fact]
        public void ABackupWithoutItsInfoIsRefused()
        {
            using (var backup = new BackupFolder("15.0"))
            {
                File.Delete(Path.Combine(backup.Path, "Info.plist"));
                Assert.Equal("Version that does not exist!", Assert.Throws<Exception>(() => ManifestManage.Instence.ReadManifestDataList(backup.Path)).Message);
            }
        }

        /// <summary>
        /// An iOS 9 backup whose Manifest.mbdb lists sms.db (with a content hash) and an
        /// attachments folder with one extended property.
        /// </summary>
        internal static BackupFolder OldBackup(out byte[] hash)
        {
            var backup = new BackupFolder("9.3.5");
            File.Delete(Path.Combine(backup.Path, "Manifest.db"));
            hash = Enumerable.Range(1, 20).Select(i => (byte)(i * 11)).ToArray();
            using (var stream = new MemoryStream())
            {
                stream.Write(new byte[] { (byte)'m', (byte)'b', (byte)'d', (byte)'b', 5, 0 }, 0, 6);
                MbdbRecord(stream, "HomeDomain", "Library/SMS/sms.db", hash, 0x81A4, 5, 4);
                MbdbRecord(stream, "MediaDomain", "Library/SMS/Attachments", null, 0x41ED, 0, 0, "com.apple.assetsd.dbRebuildUuid", "x");
                File.WriteAllBytes(Path.Combine(backup.Path, "Manifest.mbdb"), stream.ToArray());
            }
            return backup;
        }

        private static void MbdbRecord(Stream stream, string domain, string path, byte[] hash, int mode, long length, byte protectionClass, params string[] property)
        {
            void Number(ulong value, int count)
            {
                for (int i = count - 1; i >= 0; i--)
                    stream.WriteByte((byte)(value >> (8 * i)));
            }
            void Text(byte[] value)
            {
                Number(value == null ? 0xFFFF : (ulong)value.Length, 2);
                if (value != null)
                    stream.Write(value, 0, value.Length);
            }
            Text(Encoding.UTF8.GetBytes(domain));
            Text(Encoding.UTF8.GetBytes(path));
            Text(null);
            Text(hash);
            Text(null);
            Number((ulong)mode, 2);
            Number(1234, 8);
            Number(501, 4);
            Number(501, 4);
            Number(1500000000, 4);
            Number(1500000001, 4);
            Number(1500000002, 4);
            Number((ulong)length, 8);
            stream.WriteByte(protectionClass);
            stream.WriteByte((byte)(property.Length / 2));
            foreach (string text in property)
                Text(Encoding.UTF8.GetBytes(text));
        }
    }
}
