/*
 * Reads an encrypted backup's Manifest.plist when constructed, checks a password against its
 * AuthData, and decrypts per-file .mdinfo/.mddata pairs. VerifyPassword has to succeed first,
 * because it sets the password field and fills the 32-byte auth_key that Decrypt_Blob later uses
 * to unwrap each blob's key. DoDecription checks that a manifest, a password and a target
 * directory are present, lists the *.mdinfo files once, raises a progress event per file unless
 * progress was broken off, and raises a completion event in every branch. ExtractSingleFile parses
 * the metadata plist, decrypts its Metadata blob and the matching .mddata contents when
 * IsEncrypted is true, and writes the bytes to the given target path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using calriVio.Utilities.Plist;
using calriVio.Service.iTunesBackup.BackupDecryption.PBKDF2Library;
using System.Diagnostics;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Utilities.BitConverterUtil;
using calriVio.Service.iTunesBackup.BackupManifestCache.DecryptionCache;

namespace calriVio.Service.iTunesBackup.BackupDecryption
{
    public class DecriptionBelow4 : AbstractDecription
    {
        #region Variable fileds
        /// <summary>
        /// Cached *.mdinfo files of the backup directory, filled lazily by CheckAllFileInfo and
        /// reused on later calls.
        /// </summary>
        List<FileInfo> fileList;
        /// <summary>
        /// Filled by VerifyPassword from the first 32 bytes of the decrypted keybag; Decrypt_Blob
        /// uses it as the key-encryption key for every metadata and content blob.
        /// </summary>
        private byte[] auth_key = new byte[32];
        #endregion

        #region Constructors

        /// <summary>
        /// Loading the manifest here lets VerifyPassword and CheckBasicInfo work straight after
        /// construction; an empty path or a missing Manifest.plist leaves manifestDic as it was.
        /// </summary>
        public DecriptionBelow4(string backupDirPath)
        {
            this.backupFileDir = backupDirPath;
            GetManifest();
        }

        #endregion

        #region Override Methods
        public override void DecryptManifestDB(string sourcePath, string targPath)
        {

        }

        /// <summary>
        /// Derives a key from the password and the AuthData salt, decrypts the keybag, then accepts
        /// only if the SHA-1 of the keybag's first 32 bytes equals its next 20 bytes. An empty
        /// password, a manifest not marked IsEncrypted, or missing AuthData returns false; on every
        /// outcome the password field ends up either holding the accepted password or cleared.
        /// </summary>
        public override bool VerifyPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
                return false;
            bool bResult = false;
            if (manifestDic != null && manifestDic.ContainsKey("IsEncrypted") && Convert.ToBoolean(manifestDic["IsEncrypted"]) && manifestDic.ContainsKey("AuthData"))
            {
                // AuthData layout: bytes 0-7 salt, 8-23 IV, 24 onward the encrypted keybag, so 88
                // bytes of AuthData leave a 64-byte encrypted keybag.
                byte[] AuthData = (byte[])manifestDic["AuthData"];
                byte[] AuthSalt = new byte[8];
                Array.Copy(AuthData, 0, AuthSalt, 0, 8);
                byte[] AuthIv = new byte[16];
                Array.Copy(AuthData, 8, AuthIv, 0, 16);
                // Rfc2898DeriveBytes with a string password uses HMAC-SHA1; 2000 iterations give
                // the 32-byte AES key for the keybag.
                byte[] verify_key = new Rfc2898DeriveBytes(password, AuthSalt, 2000).GetBytes(32);
                int enc_keybag_length = AuthData.Length - 24;
                byte[] enc_keybag = new byte[enc_keybag_length];
                Array.Copy(AuthData, 24, enc_keybag, 0, enc_keybag_length);
                //decrypt keybag
                byte[] KeyBagDatas = null;
                try
                {
                    KeyBagDatas = AES_CBC.AESDecryptCBC(enc_keybag, verify_key, AuthIv, false);
                    // The keybag goes to the cache as soon as decryption succeeds, before the hash
                    // comparison below.
                    ManifestCacheConfig.GetInstance().SetKeyBag(backupFileDir, password, KeyBagDatas, this);
                }
                catch (System.Exception ex)
                {
                    // Any exception from decryption or caching clears the password and rejects it.
                    this.password = "";
                    return false;
                }
                // Expected keybag layout: a 32-byte auth key followed by its 20-byte SHA-1, so at
                // least 52 bytes are read.
                Array.Copy(KeyBagDatas, 0, auth_key, 0, 32);
                SHA1 sha1 = SHA1.Create();
                byte[] datakey = sha1.ComputeHash(auth_key);
                byte[] CompareKey = new byte[20];
                Array.Copy(KeyBagDatas, 32, CompareKey, 0, 20);
                if (CompareBytes(datakey, CompareKey))
                    bResult = true;
            }
            if (bResult)
            {
                this.password = password;
            }
            else
                this.password = "";
            return bResult;
        }

        /// <summary>
        /// Does its work only when CheckBasicInfo and then CheckAllFileInfo pass; each listed file
        /// advances currentFile and, unless progressBreaked is set, reports the running count
        /// against totalFiles.
        /// </summary>
        public override void DoDecription()
        {
            if (CheckBasicInfo())
            {
                if (CheckAllFileInfo())
                {
                    totalFiles = fileList.Count();
                    foreach (FileInfo fileInfo in fileList)
                    {
                        currentFile++;
                        if (!progressBreaked)
                            OnProgressDetailEvent(currentFile, totalFiles);
                    }

                    OnProgressCompletedEvent();
                }
                else
                {
                    OnProgressCompletedEvent();
                }
            }
            else
            {
                OnProgressCompletedEvent();
            }
        }

        public override void DoDecription(System.Collections.Generic.List<calriVio.Interactive.Models.ManifestModel.MBFileRecord> FileRecords)
        {

        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Wraps the path in a FileInfo and hands it to the private overload, which writes only
        /// when contents, the parsed metadata and its Path are all present.
        /// </summary>
        public void DecryptSingleFile(string sourePath, string targetPath)
        {
            FileInfo fileInfo = new FileInfo(sourePath);
            if (fileInfo != null)
                ExtractSingleFile(fileInfo, targetPath);
        }

        public void ExtractSingleFile(string sourcePath, string targetPath)
        {
            // The content file is the metadata path with its extension swapped, so abc.mdinfo
            // gives abc.mddata.
            string mfdatafile = Path.ChangeExtension(sourcePath, "mddata");

            Dictionary<string, object> metadata = (Dictionary<string, object>)PListReadWrite.readPlist(sourcePath);
            byte[] Meadatas = null;
            if (metadata != null)
            {
                if (metadata.ContainsKey("Metadata"))
                    Meadatas = (byte[])metadata["Metadata"];
                // When IsEncrypted is true the Metadata blob is itself wrapped and encrypted, so
                // it is decrypted with auth_key before parsing.
                if (metadata.ContainsKey("IsEncrypted") && (bool)metadata["IsEncrypted"])
                    Meadatas = Decrypt_Blob(Meadatas, auth_key);
            }

            // This overload of readPlist gets the byte array, so the decrypted metadata is parsed
            // from memory.
            Dictionary<string, object> plist = (Dictionary<string, object>)PListReadWrite.readPlist(Meadatas);
            byte[] contents = File.ReadAllBytes(mfdatafile);

            // Contents use the same blob wrapping as the metadata and follow the same IsEncrypted
            // flag.
            if (metadata != null && metadata.ContainsKey("IsEncrypted") && (bool)metadata["IsEncrypted"])
                contents = Decrypt_Blob(contents, auth_key);

            //write file
            if (plist != null && plist.ContainsKey("Path"))
            {
                string filename = plist["Path"].ToString();
                string relativePath = Path.GetDirectoryName(filename);
                // Mirrors the backed-up file's folder under targetDir; a failure to create it is
                // swallowed, and the write below still goes to targetPath.
                string realtiveDirectory = Path.Combine(targetDir, relativePath);
                if (!Directory.Exists(realtiveDirectory))
                {
                    try
                    {
                        Directory.CreateDirectory(realtiveDirectory);
                    }
                    catch { }
                }
                filename = ReplaceSpecialChar(filename);
                File.WriteAllBytes(targetPath, contents);
            }
        }

        /// <summary>
        /// Same steps as the public overload, but it creates no directories and also requires
        /// non-null contents before writing.
        /// </summary>
        void ExtractSingleFile(FileInfo fileinfo, string targetPath)
        {
            string mdinfofile = fileinfo.FullName;
            string mfdatafile = Path.ChangeExtension(fileinfo.FullName, "mddata");

            Dictionary<string, object> metadata = (Dictionary<string, object>)PListReadWrite.readPlist(mdinfofile);
            byte[] Meadatas = null;
            if (metadata != null)
            {
                if (metadata.ContainsKey("Metadata"))
                    Meadatas = (byte[])metadata["Metadata"];
                if (metadata.ContainsKey("IsEncrypted") && (bool)metadata["IsEncrypted"])
                    Meadatas = Decrypt_Blob(Meadatas, auth_key);
            }

            Dictionary<string, object> plist = (Dictionary<string, object>)PListReadWrite.readPlist(Meadatas);
            byte[] contents = File.ReadAllBytes(mfdatafile);

            if (metadata != null && metadata.ContainsKey("IsEncrypted") && (bool)metadata["IsEncrypted"])
                contents = Decrypt_Blob(contents, auth_key);

            //write file
            if (contents != null && plist != null && plist.ContainsKey("Path"))
            {
                File.WriteAllBytes(targetPath, contents);
            }
        }


        /// <summary>
        /// Scans the backup directory only while the list is null or empty, so later calls reuse
        /// the first non-empty result; true means at least one *.mdinfo file is listed.
        /// </summary>
        bool CheckAllFileInfo()
        {
            if (this.fileList == null || this.fileList.Count < 1)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(this.backupFileDir);
                if (dirInfo != null)
                {
                    FileInfo[] files = dirInfo.GetFiles("*.mdinfo");
                    if (files != null && files.Count() > 0)
                        this.fileList = files.ToList();
                }
            }
            if (this.fileList != null && fileList.Count() > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Preconditions for DoDecription: a loaded manifest, a non-empty password (VerifyPassword
        /// clears it on failure) and a target directory, created if absent; a creation error is
        /// traced and gives false.
        /// </summary>
        bool CheckBasicInfo()
        {
            if (manifestDic == null)
                return false;

            if (string.IsNullOrEmpty(password))
                return false;
            if (string.IsNullOrEmpty(targetDir))
                return false;
            if (!Directory.Exists(targetDir))
            {
                try
                {
                    Directory.CreateDirectory(targetDir);
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Create directory exception:" + ex.Message);
                    return false;
                }
            }
            return true;
        }

        void GetManifest()
        {
            if (!string.IsNullOrEmpty(this.backupFileDir))
            {
                string manifestPath = Path.Combine(this.backupFileDir, "Manifest.plist");
                if (File.Exists(manifestPath))
                    manifestDic = (Dictionary<string, object>)PListReadWrite.readPlist(manifestPath);
            }
        }

        /// <summary>
        /// Blob layout: two big-endian 16-bit fields, a 16-byte IV at offset 4, a 48-byte wrapped
        /// key at offset 20 and the encrypted payload from offset 68. The wrapped key is AES-CBC
        /// decrypted with auth_key and its first 32 bytes become the payload key, with the same IV
        /// in both steps; a 100-byte blob therefore carries a 32-byte encrypted payload.
        /// </summary>
        byte[] Decrypt_Blob(byte[] blob, byte[] auth_key)
        {
            byte[] uid_data = new byte[2];
            Array.Copy(blob, 0, uid_data, 0, 2);
            int uid = BigEndianBitConverter.ToUInt16(uid_data, 0);

            byte[] wrap_data = new byte[2];
            Array.Copy(blob, 2, wrap_data, 0, 2);
            int warp = BigEndianBitConverter.ToUInt16(wrap_data, 0);

            byte[] iv1 = new byte[16];
            Array.Copy(blob, 4, iv1, 0, 16);

            byte[] key1 = new byte[48];
            Array.Copy(blob, 20, key1, 0, 48);

            byte[] key2 = AES_CBC.AESDecryptCBC(key1, auth_key, iv1, false);
            byte[] key = new byte[32];
            Array.Copy(key2, 0, key, 0, 32);

            int enc_file_key_len = blob.Length - 68;
            byte[] enc_file_key = new byte[enc_file_key_len];
            Array.Copy(blob, 68, enc_file_key, 0, enc_file_key_len);
            byte[] file_key = AES_CBC.AESDecryptCBC(enc_file_key, key, iv1, true);

            return file_key;
        }

        #endregion

        #region Not Used
        public override void EncryptManifestDB(string sourcePath, string targPath)
        {

        }

        #endregion
    }
}
