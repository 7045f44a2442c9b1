using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using calriVio.Utilities.Plist;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math.EC.Rfc7748;
using Tests.iOSDb;
using Xunit;
using CoreDecription = calriVio.Core.BackupDecryption.DecriptionAbove4;
using CoreRecord = calriVio.Core.Backup.Model.ManifestModel.MBFileRecord;
using ServiceDecription = calriVio.Service.iTunesBackup.BackupDecryption.DecriptionAbove4;

namespace Tests.BackupDecryption
{
    /// <summary>
    /// Encrypted iTunes backups as the phone writes them: Manifest.plist carries the backup keybag,
    /// whose class keys are wrapped with a key derived from the backup password (PBKDF2-SHA256 over
    /// DPSL/DPIC, then PBKDF2-SHA1 over SALT/ITER), and the ManifestKey; Manifest.db and each file
    /// are AES-CBC encrypted with keys wrapped by a class key.
    /// </summary>
    [Collection(AppDataFolder.Name)]
    public class DecriptionAbove4Tests
    {
        internal const string Password = "secret";
        private const int ManifestClass = 4;
        private const int CurveClass = 2;

        static DecriptionAbove4Tests()
        {
            AppDataFolder.Use();
        }

        [Fact]
        public void TheRightPasswordOpensTheManifest_AWrongOneIsRefused()
        {
            using (var backup = new BackupFolder("15.0"))
            {
                backup.AddFile("HomeDomain", "Library/SMS/sms.db");
                Encrypt(backup.Path);
                var decription = new ServiceDecription(backup.Path);

                Assert.False(decription.VerifyPassword("wrong"));
                Assert.True(decription.VerifyPassword(Password));

                string manifest = Path.Combine(backup.Path, "Manifest-decrypted.db");
                decription.DecryptManifestDB(Path.Combine(backup.Path, "Manifest.db"), manifest);
                using (var connection = new SQLiteConnection("Data Source=" + manifest))
                using (var command = new SQLiteCommand("SELECT relativePath FROM Files", connection))
                {
                    connection.Open();
                    Assert.Equal("Library/SMS/sms.db", command.ExecuteScalar());
                }
                SQLiteConnection.ClearAllPools();
            }
        }

        [Fact]
        public void APasswordWithAnAccentOpensTheBackup()
        {
            using (var backup = new BackupFolder("15.0"))
            {
                backup.AddFile("HomeDomain", "Library/SMS/sms.db");
                Encrypt(backup.Path, "caf\u00e9");

                Assert.True(new ServiceDecription(backup.Path).VerifyPassword("caf\u00e9"));
            }
        }

        [Fact]
        public void AFileOfAClassWithACurve25519Key_IsDecrypted()
        {
            using (var backup = new BackupFolder("15.0"))
            {
                byte[] content = Encoding.UTF8.GetBytes("the messages of the phone");
                byte[] fileKey = Random(32);
                string stored = backup.AddFile("HomeDomain", "Library/SMS/sms.db", Aes(fileKey, content));
                var classKeys = Encrypt(backup.Path);

                // The file key is wrapped for the class's public key: an ephemeral key pair, the
                // shared secret hashed with both public keys, then AES key wrap.
                byte[] ephemeral = Random(32), ephemeralPublic = new byte[32], shared = new byte[32];
                X25519.ScalarMultBase(ephemeral, 0, ephemeralPublic, 0);
                X25519.ScalarMult(ephemeral, 0, classKeys.CurvePublic, 0, shared, 0);
                var sha256 = new Sha256Digest();
                byte[] kek = new byte[32];
                foreach (byte[] part in new[] { new byte[] { 0, 0, 0, 1 }, shared, ephemeralPublic, classKeys.CurvePublic })
                    sha256.BlockUpdate(part, 0, part.Length);
                sha256.DoFinal(kek, 0);
                var record = new CoreRecord()
                {
                    key = BackupFolder.FileKey("HomeDomain", "Library/SMS/sms.db"),
                    ProtectionClass = CurveClass,
                    Encryption_Key = BitConverter.GetBytes(CurveClass).Concat(ephemeralPublic).Concat(Wrap(kek, fileKey)).ToArray(),
                };

                var decription = new CoreDecription(backup.Path);
                Assert.True(decription.VerifyPassword(Password));
                string target = Path.Combine(backup.Path, "sms.db");
                decription.DecryptSingleFile(record, stored, target);

                Assert.Equal(content, File.ReadAllBytes(target));
            }
        }

        internal class ClassKeys
        {
            public byte[] CurvePublic;
        }

        /// <summary>
        /// Makes the backup encrypted: writes its keybag and manifest key into Manifest.plist and
        /// encrypts Manifest.db with the manifest's class key.
        /// </summary>
        internal static ClassKeys Encrypt(string backupPath, string password = Password)
        {
            byte[] salt = Random(20), doubleSalt = Random(20);
            const int iterations = 10, doubleIterations = 20;
            var sha256 = new Pkcs5S2ParametersGenerator(new Sha256Digest());
            sha256.Init(Encoding.UTF8.GetBytes(password), doubleSalt, doubleIterations);
            byte[] first = ((KeyParameter)sha256.GenerateDerivedMacParameters(256)).GetKey();
            byte[] passcodeKey = new Rfc2898DeriveBytes(first, salt, iterations).GetBytes(32);

            byte[] manifestClassKey = Random(32), curvePrivate = Random(32), curvePublic = new byte[32];
            X25519.ScalarMultBase(curvePrivate, 0, curvePublic, 0);
            byte[] keybag = Concat(
                Tag("VERS", Number(4)), Tag("TYPE", Number(1)), Tag("UUID", Random(16)), Tag("HMCK", Random(40)),
                Tag("WRAP", Number(0)), Tag("SALT", salt), Tag("ITER", Number(iterations)),
                Tag("DPWT", Number(1)), Tag("DPIC", Number(doubleIterations)), Tag("DPSL", doubleSalt),
                Tag("UUID", Random(16)), Tag("CLAS", Number(ManifestClass)), Tag("WRAP", Number(2)), Tag("KTYP", Number(0)),
                Tag("WPKY", Wrap(passcodeKey, manifestClassKey)),
                Tag("UUID", Random(16)), Tag("CLAS", Number(CurveClass)), Tag("WRAP", Number(2)), Tag("KTYP", Number(1)),
                Tag("WPKY", Wrap(passcodeKey, curvePrivate)), Tag("PBKY", curvePublic));

            byte[] manifestKey = Random(32);
            string manifest = Path.Combine(backupPath, "Manifest.db");
            SQLiteConnection.ClearAllPools();
            File.WriteAllBytes(manifest, Aes(manifestKey, File.ReadAllBytes(manifest)));
            PListReadWrite.WritePlist(new Dictionary<string, object>()
            {
                { "IsEncrypted", true },
                { "BackupKeyBag", keybag },
                { "ManifestKey", BitConverter.GetBytes(ManifestClass).Concat(Wrap(manifestClassKey, manifestKey)).ToArray() },
            }, Path.Combine(backupPath, "Manifest.plist"));
            return new ClassKeys() { CurvePublic = curvePublic };
        }

        private static byte[] Tag(string tag, byte[] value)
        {
            return Concat(Encoding.ASCII.GetBytes(tag), Number(value.Length), value);
        }

        private static byte[] Number(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        private static byte[] Random(int length)
        {
            byte[] bytes = new byte[length];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return bytes;
        }

        private static byte[] Wrap(byte[] kek, byte[] key)
        {
            var engine = new Rfc3394WrapEngine(new AesEngine());
            engine.Init(true, new KeyParameter(kek));
            return engine.Wrap(key, 0, key.Length);
        }

        /// <summary>AES-CBC with a zero IV and PKCS7 padding, as the phone stores files.</summary>
        private static byte[] Aes(byte[] key, byte[] data)
        {
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (var encryptor = aes.CreateEncryptor(key, new byte[16]))
                    return encryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
