using System.IO;
using System.Linq;
using System.Security.Cryptography;
using calriVio.Utilities.Backup;
using calriVio.Utilities.EncryptAndDecrypt;
using Claunia.PropertyList;
using PhoneTrans.Enums.Backup;
using Xunit;

namespace Tests.Utilities
{
    public class BackupAndCryptoTests
    {
        [Fact]
        public void GetBackupType_ReadsTheInfoKeyThenTheManifest()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Assert.Equal(BackupEnum.Unknown, BackupTool.GetBackupType(dir));

            File.WriteAllBytes(Path.Combine(dir, "Manifest.db"), new byte[0]);
            Assert.Equal(BackupEnum.iTunes, BackupTool.GetBackupType(dir));

            var info = new NSDictionary();
            info.Add("Device Name", "phone");
            info.Add(BackupTool._backupTypeKey, (int)BackupEnum.PTI);
            PropertyListParser.SaveAsXml(info, new FileInfo(Path.Combine(dir, "info.plist")));
            Assert.Equal(BackupEnum.PTI, BackupTool.GetBackupType(dir));
        }

        [Fact]
        public void AES_Tool_DecryptsAFileReadInPieces()
        {
            byte[] key = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
            byte[] plain = Enumerable.Range(0, 64).Select(i => (byte)(i * 3)).ToArray();
            byte[] cipher;
            using (Aes aes = Aes.Create())
            {
                aes.Padding = PaddingMode.None;
                cipher = aes.CreateEncryptor(key, AES_Tool.ZERO_IV).TransformFinalBlock(plain, 0, plain.Length);
            }

            var tool = new AES_Tool(key, AES_Tool.ZERO_IV);
            byte[] first = tool.DecryptCBC(cipher.Take(32).ToArray(), 32);
            byte[] second = tool.DecryptCBC(cipher.Skip(32).ToArray(), 40);

            Assert.Equal(plain, first.Concat(second).ToArray());
        }

        [Fact]
        public void AESManage_RoundTripsInBothModesAndRefusesGarbage()
        {
            Assert.Equal("token-123", AESManage.AESDecrypt(AESManage.AESEncrypt("token-123", false), false));
            Assert.Equal("token-123", AESManage.AESDecrypt(AESManage.AESEncrypt("token-123", true), true));
            Assert.Equal("", AESManage.AESDecrypt("not base64!", false));
        }
    }
}
