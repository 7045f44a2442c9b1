using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using calriVio.Utilities.Plist;
using DecryptBackup.DecryptionCache;
using Xunit;
using ServiceManifestCacheConfig = calriVio.Service.iTunesBackup.BackupManifestCache.DecryptionCache.ManifestCacheConfig;

namespace Tests.BackupDecryption
{
    /// <summary>
    /// The cache that DecriptionAbove4.VerifyPassword consults and fills: keybags and Manifest.db
    /// records of encrypted backups, kept on disk under the application data folder, which these
    /// tests point at a temporary folder (Mono reads it from XDG_CONFIG_HOME). DecryptBackup (DecryptBackup)
    /// holds it, and the service copy (calriVio.Service.iTunesBackup.BackupManifestCache) its keybag part.
    /// </summary>
    [Collection(AppDataFolder.Name)]
    public class ManifestCacheConfigTests
    {
        static ManifestCacheConfigTests()
        {
            AppDataFolder.Use();
        }

        /// <summary>A backup folder with its Manifest.plist and Manifest.db.</summary>
        private static string MakeBackup()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            PListReadWrite.WritePlist(new Dictionary<string, object>() { { "IsEncrypted", true }, { "BackupKeyBag", Guid.NewGuid().ToByteArray() } }, Path.Combine(folder, "Manifest.plist"));
            File.WriteAllBytes(Path.Combine(folder, "Manifest.db"), Guid.NewGuid().ToByteArray());
            return folder;
        }

        /// <summary>The program's next start: the cache is read back from disk.</summary>
        private static ManifestCacheConfig Restart()
        {
            Forget(typeof(ManifestCacheConfig));
            return ManifestCacheConfig.GetInstance();
        }

        private static void Forget(Type cache)
        {
            cache.GetField("_cacheConfig", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void KeyBag_IsFoundAfterRestart_ForItsPasswordOnly()
        {
            string backup = MakeBackup();
            byte[] keyBag = { 1, 2, 3, 4, 5 };
            ManifestCacheConfig.GetInstance().SetKeyBag(backup, "secret", keyBag, null);

            var cache = Restart();

            Assert.Equal(keyBag, cache.GetKeyBag(backup, "secret"));
            Assert.Null(cache.GetKeyBag(backup, "wrong"));
            bool isMatch = true;
            Assert.False(cache.IsNeedReCheckPassword(backup, "wrong", ref isMatch));
            Assert.False(isMatch);
            Assert.False(cache.IsNeedReCheckPassword(backup, "secret", ref isMatch));
            Assert.True(isMatch);
        }

        [Fact]
        public void ServiceCopy_KeyBag_IsFoundAfterRestart_ForItsPasswordOnly()
        {
            string backup = MakeBackup();
            byte[] keyBag = { 6, 5, 4 };
            ServiceManifestCacheConfig.GetInstance().SetKeyBag(backup, "secret", keyBag, null);

            Forget(typeof(ServiceManifestCacheConfig));
            var cache = ServiceManifestCacheConfig.GetInstance();

            Assert.Equal(keyBag, cache.GetKeyBag(backup, "secret"));
            Assert.Null(cache.GetKeyBag(backup, "wrong"));
        }

        [Fact]
        public void KeyBagFiles_OfBothCopies_KeepNoPlainPassword_AndReadBackAfterRestart()
        {
            string backup = MakeBackup(), serviceBackup = MakeBackup();
            string password = Guid.NewGuid().ToString("N");
            ManifestCacheConfig.GetInstance().SetKeyBag(backup, password, new byte[] { 1 }, null);
            ServiceManifestCacheConfig.GetInstance().SetKeyBag(serviceBackup, password, new byte[] { 2 }, null);

            string keys = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "calriVio", "BackupDecryption", "Keys");
            Assert.All(Directory.GetFiles(keys), file => Assert.DoesNotContain(password, File.ReadAllText(file)));
            Forget(typeof(ServiceManifestCacheConfig));
            Assert.Equal(new byte[] { 1 }, Restart().GetKeyBag(backup, password));
            Assert.Equal(new byte[] { 2 }, ServiceManifestCacheConfig.GetInstance().GetKeyBag(serviceBackup, password));
        }

        [Fact]
        public void KeyBag_OfAChangedManifestDb_IsDroppedAtStart()
        {
            string backup = MakeBackup();
            string manifestDb = Path.Combine(backup, "Manifest.db");
            byte[] original = File.ReadAllBytes(manifestDb);
            ManifestCacheConfig.GetInstance().SetKeyBag(backup, "secret", new byte[] { 9, 8, 7 }, null);

            File.WriteAllBytes(manifestDb, Guid.NewGuid().ToByteArray());
            Restart();
            File.WriteAllBytes(manifestDb, original);

            bool isMatch = false;
            Assert.Null(ManifestCacheConfig.GetInstance().GetKeyBag(backup, "secret"));
            Assert.True(ManifestCacheConfig.GetInstance().IsNeedReCheckPassword(backup, "secret", ref isMatch));
        }

        [Fact]
        public void ManifestRecords_AreReadBackAfterRestart()
        {
            string backup = MakeBackup();
            var records = Enumerable.Range(0, 2500).Select(i => (object)("HomeDomain-Library/file" + i)).ToList();
            ManifestCacheConfig.GetInstance().SetManifestRecord(Path.Combine(backup, "Manifest.db"), records);

            var read = Restart().GetManifestRecord(backup);

            Assert.NotNull(read);
            Assert.Equal(records.Cast<string>().OrderBy(r => r), read.Cast<string>().OrderBy(r => r));
        }

        [Fact]
        public void ManifestRecords_SetForTheBackupFolder_AreReadBack()
        {
            string backup = MakeBackup();
            var records = new List<object> { "HomeDomain-Library/a", "HomeDomain-Library/b" };
            ManifestCacheConfig.GetInstance().SetManifestRecord(backup, records);

            Assert.Equal(records, ManifestCacheConfig.GetInstance().GetManifestRecord(backup));
        }

        [Fact]
        public void ManifestRecords_SavedAgainWithAnotherCount_AreReadBackBeforeAndAfterRestart()
        {
            string backup = MakeBackup();
            string manifestDb = Path.Combine(backup, "Manifest.db");
            var cache = ManifestCacheConfig.GetInstance();
            cache.SetManifestRecord(manifestDb, new List<object> { "a", "b", "c" });
            Assert.Equal(3, cache.GetManifestRecord(backup).Count);

            var records = new List<object> { "a", "b" };
            cache.SetManifestRecord(manifestDb, records);

            Assert.Equal(records, cache.GetManifestRecord(backup));
            Assert.Equal(records, Restart().GetManifestRecord(backup));
        }

        [Fact]
        public void ManifestRecords_AreReadBack_WhenTheAppDataPathHoldsDot7z()
        {
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "user.7zip"));
            try
            {
                string backup = MakeBackup();
                var records = new List<object> { "HomeDomain-Library/a" };
                Restart().SetManifestRecord(backup, records);

                Assert.Equal(records, Restart().GetManifestRecord(backup));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                Restart();
            }
        }
    }
}
