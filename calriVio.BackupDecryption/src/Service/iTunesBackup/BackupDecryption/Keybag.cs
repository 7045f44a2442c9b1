/*
 * Parses a binary keybag of tag-length-value records into keybag-level attributes and per-class
 * key dictionaries, then unlocks the class keys with a passcode-derived key. The passcode key is
 * PBKDF2 over the SALT and ITER attributes, preceded by a PBKDF2-HMAC-SHA256 round over DPSL and
 * DPIC when DPIC is present. Unlocking AES-unwraps each class's WPKY and stores the result under
 * KEY, which UnwrapKeyForClass then uses to unwrap per-file keys, either by AES key unwrap or, for
 * version 3 and later with KTYP 1, through a Curve25519 agreement. A separate path derives a key
 * with PBKDF2-HMAC-SHA256 and decrypts note content with AES-GCM.
 */
using calriVio.Utilities.BitConverterUtil;
using calriVio.Utilities.Plist;
using calriVio.Service.iTunesBackup.BackupDecryption.PBKDF2Library;
using calriVioCoreBackupDecryption.Encryp.AES;
using calriVioCoreBackupDecryption.Encryp.GCM;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;


namespace calriVio.Service.iTunesBackup.BackupDecryption
{
    public class Keybag
    {
        /// <summary>
        /// Keybag TYPE values; only BACKUP_KEYBAG and OTA_KEYBAG pass the passcode unlock checks.
        /// </summary>
        private const int SYSTEM_KEYBAG = 0;
        private const int BACKUP_KEYBAG = 1;
        private const int ESCROW_KEYBAG = 2;
        private const int OTA_KEYBAG = 3;

        /// <summary>
        /// Bit flags in a class key's WRAP value: passcode wrapping is undone first, then device
        /// wrapping with DeviceKey.
        /// </summary>
        private const int WRAP_DEVICE = 1;
        private const int WRAP_PASSCODE = 2;
        /// <summary>
        /// Tags kept in the current class-key dictionary rather than in Attrs; UUID is handled
        /// separately because it starts a new class key.
        /// </summary>
        private static string[] ClassKey_Tags = { "CLAS", "WRAP", "WPKY", "KTYP", "PBKY" };//UUID

        #region Properties

        private int _keybagType;
        public int KeybagType
        {
            get { return _keybagType; }
            set { _keybagType = value; }
        }
        /// <summary>
        /// Key for undoing WRAP_DEVICE wrapping; while null, device-wrapped class keys get no KEY
        /// during unlock.
        /// </summary>
        private byte[] _deviceKey;
        public byte[] DeviceKey
        {
            get { return _deviceKey; }
            set { _deviceKey = value; }
        }
        private byte[] _uuid;
        public byte[] Uuid
        {
            get { return _uuid; }
            set { _uuid = value; }
        }
        private byte[] _wrap;

        public byte[] Wrap
        {
            get { return _wrap; }
            set { _wrap = value; }
        }
        private bool _unlocked;

        public bool Unlocked
        {
            get { return _unlocked; }
            set { _unlocked = value; }
        }
        private Dictionary<string, object> _attrs;

        public Dictionary<string, object> Attrs
        {
            get { return _attrs; }
            set { _attrs = value; }
        }
        /// <summary>
        /// Maps a class number taken from CLAS to that class's tag dictionary, which gains a KEY
        /// entry once unlocked.
        /// </summary>
        private Dictionary<int, object> _classKeys;

        public Dictionary<int, object> ClassKeys
        {
            get { return _classKeys; }
            set { _classKeys = value; }
        }

        private byte[] _manifestKey;

        public byte[] ManifestKey
        {
            get { return _manifestKey; }
            set { _manifestKey = value; }
        }


        #endregion

        #region Constructs
        public Keybag()
        {

        }
        /// <summary>
        /// Requires a BackupKeyBag entry, since the dictionary indexer throws when it is missing;
        /// ManifestKey is optional.
        /// </summary>
        public Keybag(Dictionary<string, object> manifest)
        {
            Attrs = new Dictionary<string, object>();
            ClassKeys = new Dictionary<int, object>();

            byte[] blob = (byte[])manifest["BackupKeyBag"];
            if (manifest.ContainsKey("ManifestKey"))
            {
                ManifestKey = (byte[])manifest["ManifestKey"];
            }
            ParseBinaryBlob(blob);
        }

        public Keybag(byte[] bkeybag)
        {
            Attrs = new Dictionary<string, object>();
            ClassKeys = new Dictionary<int, object>();

            byte[] blob = bkeybag;
            ParseBinaryBlob(blob);
        }


        /// <summary>
        /// Reads records of a 4-byte ASCII tag, a 4-byte big-endian length and that many value
        /// bytes until the stream ends. The first UUID and WRAP belong to the keybag itself; each
        /// later UUID starts a new class key after saving the previous one under its CLAS. Other
        /// class tags go into the current class key, and all remaining tags into Attrs. Any 4-byte
        /// value passes through LittleEndianBitConverter.ToLittleEndianBytes before the tag checks.
        /// </summary>
        private void ParseBinaryBlob(byte[] blob)
        {
            Dictionary<string, object> currentClassKey = null;
            using (MemoryStream stream = new MemoryStream(blob))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    while (reader.BaseStream.Position != reader.BaseStream.Length)
                    {
                        string tag = Encoding.ASCII.GetString(reader.ReadBytes(4));
                        int length = BigEndianBitConverter.ToInt32(reader.ReadBytes(4), 0);
                        byte[] value = reader.ReadBytes(length);
                        if (value.Length == 4)
                        {
                            value = LittleEndianBitConverter.ToLittleEndianBytes(value, 0);
                        }
                        if (tag.Equals("TYPE"))
                        {
                            // The top two bits are masked off, so a decoded TYPE of 0x40000001
                            // gives 1, BACKUP_KEYBAG.
                            KeybagType = BigEndianBitConverter.ToInt32(value, 0) & 0x3FFFFFFF;
                        }
                        else if (tag.Equals("UUID") && Uuid == null)
                        {
                            Uuid = value;
                        }
                        else if (tag.Equals("WRAP") && Wrap == null)
                        {
                            Wrap = value;
                        }
                        else if (tag.Equals("UUID"))
                        {
                            if (currentClassKey != null && currentClassKey.Keys.Count > 0)
                            {
                                int currentclass = BigEndianBitConverter.ToInt32((byte[])currentClassKey["CLAS"], 0);
                                ClassKeys[currentclass] = currentClassKey;
                            }
                            currentClassKey = new Dictionary<string, object>();
                            currentClassKey["UUID"] = value;
                        }
                        else if (ClassKey_Tags.Contains(tag))
                        {
                            currentClassKey[tag] = value;
                        }
                        else
                        {
                            Attrs[tag] = value;
                        }

                        // Saving after every record keeps ClassKeys current, so the last class key
                        // is stored even though no UUID follows it.
                        if (currentClassKey != null && currentClassKey.Keys.Count > 0 && currentClassKey.ContainsKey("CLAS"))
                        {
                            int currentclass = BigEndianBitConverter.ToInt32((byte[])currentClassKey["CLAS"], 0);
                            ClassKeys[currentclass] = currentClassKey;
                        }
                    }
                }
            }
        }

        #endregion

        #region private Methods

        /// <summary>
        /// A non-null key is treated as an already-derived passcode key, skipping PBKDF2; a null
        /// key is derived from the password and returned through the ref parameter so the caller
        /// can reuse it.
        /// </summary>
        public bool UnlockBackupKeybagWithPasscode(string password, ref byte[] key)
        {
            if (KeybagType != BACKUP_KEYBAG && KeybagType != OTA_KEYBAG)
            {
                Console.WriteLine("UnlockBackupKeybagWithPasscode: not a backup Keybag.");
                return false;
            }
            if (key == null)
            {
                key = GetPasscodekeyFromPasscode(password);
                // The cancel flag is cleared once derivation returns; a cancelled derivation
                // leaves key null, which UnlockWithPasscodeKey rejects.
                this.isCancel = false;
            }
            return UnlockWithPasscodeKey(key);
        }

        /// <summary>
        /// Byte-array passcode variant that goes straight to PBKDF2 over SALT and ITER, without the
        /// DPIC double-salt round.
        /// </summary>
        public bool UnlockBackupKeybagWithPasscode(byte[] password)
        {
            if (KeybagType != BACKUP_KEYBAG && KeybagType != OTA_KEYBAG)
            {
                Console.WriteLine("UnlockBackupKeybagWithPasscode: not a backup Keybag.");
                return false;
            }

            byte[] passcode_key = null;
            if (KeybagType == BACKUP_KEYBAG || KeybagType == OTA_KEYBAG)
            {
                int iterations = BigEndianBitConverter.ToInt32((byte[])Attrs["ITER"], 0);
                passcode_key = PBKDF2(password, (byte[])Attrs["SALT"], iterations);
            }
            else
            {
                passcode_key = PBKDF2(password, (byte[])Attrs["SALT"], 1);
            }

            return UnlockWithPasscodeKey(passcode_key);
        }

        /// <summary>
        /// Passcode-wrapped class keys are AES-unwrapped with the passcode key, and a null unwrap
        /// aborts the whole unlock with false. Device-wrapped keys are then AES-CBC decrypted with
        /// DeviceKey and a zero IV, or skipped without a KEY when DeviceKey is null. Unlocked is
        /// set only after every class has been processed.
        /// </summary>
        private bool UnlockWithPasscodeKey(byte[] key)
        {
            if ((KeybagType != BACKUP_KEYBAG && KeybagType != OTA_KEYBAG) || key == null)
            {
                return false;
            }
            foreach (Dictionary<string, object> item in ClassKeys.Values)
            {
                if (item.ContainsKey("WPKY"))
                {
                    byte[] data = (byte[])item["WPKY"];
                    int wrap = BigEndianBitConverter.ToInt32((byte[])item["WRAP"], 0);
                    if ((wrap & WRAP_PASSCODE) > 0)
                    {
                        data = AESUnwrap(key, (byte[])item["WPKY"]);
                        if (data == null)
                        {
                            return false;
                        }
                    }
                    if ((wrap & WRAP_DEVICE) > 0)
                    {
                        if (DeviceKey == null)
                            continue;
                        data = AES_CBC.AESDecryptCBC(data, DeviceKey, AES_CBC.ZERO_IV, false);
                    }
                    item["KEY"] = data;
                }
            }
            Unlocked = true;
            return true;
        }
        /// <summary>
        /// Two stages: PBKDF2-HMAC-SHA256 over DPSL with DPIC iterations gives 32 bytes, which
        /// become the password for PBKDF2-HMAC-SHA1 over SALT with ITER iterations. The deriver is
        /// held in a field so CancelProgress can stop it; a cancel returns null, and so does a
        /// keybag of any other type.
        /// </summary>
        private byte[] DoubleSaltPassocode(string password)
        {
            //slightly different method to generate the passcode_key from the passcode
            if (KeybagType == BACKUP_KEYBAG || KeybagType == OTA_KEYBAG)
            {
                int iteration = BigEndianBitConverter.ToInt32((byte[])Attrs["DPIC"], 0);
                bKDF2DeriveBytes = PBKF2Provider.GetProvider<HMACSHA256>(password, (byte[])Attrs["DPSL"], iteration);
                byte[] bytes = bKDF2DeriveBytes.GetBytes(32);
                int iterations = BigEndianBitConverter.ToInt32((byte[])Attrs["ITER"], 0);
                if (this.isCancel)
                    return null;
                bKDF2DeriveBytes = PBKF2Provider.GetProvider<HMACSHA1>(bytes, (byte[])Attrs["SALT"], iterations);
                byte[] passcodeKey = bKDF2DeriveBytes.GetBytes(32);
                if (this.isCancel)
                    return null;
                return passcodeKey;
            }
            Trace.TraceInformation("DoubleSaltPassocode:esle not handler");

            return null;
        }

        /// <summary>
        /// DPIC present selects the double-salt path; otherwise backup and OTA keybags use ITER
        /// iterations and any other type a single iteration.
        /// </summary>
        private byte[] GetPasscodekeyFromPasscode(string password)
        {
            if (Attrs.ContainsKey("DPIC"))
            {
                return DoubleSaltPassocode(password);
            }
            if (KeybagType == BACKUP_KEYBAG || KeybagType == OTA_KEYBAG)
            {
                int iterations = BigEndianBitConverter.ToInt32((byte[])Attrs["ITER"], 0);
                return PBKDF2(password, (byte[])Attrs["SALT"], iterations);
            }
            return PBKDF2(password, (byte[])Attrs["SALT"], 1);
        }
        /// <summary>
        /// Rfc2898DeriveBytes uses HMAC-SHA1 here; 32 bytes are taken as an AES-256 key.
        /// </summary>
        private byte[] PBKDF2(string passcode, byte[] salt, int iterations)
        {
            return new Rfc2898DeriveBytes(passcode, salt, iterations).GetBytes(32);
        }

        private byte[] PBKDF2(byte[] passcode, byte[] salt, int iterations)
        {
            return new Rfc2898DeriveBytes(passcode, salt, iterations).GetBytes(32);
        }
        /// <summary>
        /// Returns null unless the class exists and has been unlocked. Without VERS the version
        /// counts as 2 and a missing KTYP as 0, so such keys take the AES path, which accepts only
        /// a 40-byte wrapped key (a 32-byte key plus 8 bytes of RFC 3394 integrity data).
        /// </summary>
        public byte[] UnwrapKeyForClass(int clas, byte[] persistent_key)
        {
            if (!ClassKeys.ContainsKey(clas) || !((Dictionary<string, object>)ClassKeys[clas]).ContainsKey("KEY"))
            {
                return null;
            }
            byte[] KEY = (byte[])((Dictionary<string, object>)ClassKeys[clas])["KEY"];
            Int32 version = 0;
            if (Attrs.ContainsKey("VERS"))
            {
                version = BigEndianBitConverter.ToInt32((byte[])Attrs["VERS"], 0);
            }
            else
            {
                version = 2;
            }
            int ktype = 0;
            var value = ClassKeys[clas];
            if (value != null)
            {
                Dictionary<string, object> currentClassKey = (Dictionary<string, object>)value;
                if (currentClassKey.ContainsKey("KTYP"))
                    ktype = BigEndianBitConverter.ToInt32((byte[])currentClassKey["KTYP"], 0);
                else
                    ktype = 0;
            }
            else
            {
                ktype = 0;
            }
            if (version >= 3 && ktype == 1)
            {
                return UnwrapCurve25519(clas, persistent_key);
            }
            else
            {
                if (persistent_key.Length == 40)
                {
                    return AESUnwrap(KEY, persistent_key);
                }
            }
            return null;
        }

        /// <summary>
        /// Each int is cast to a byte by truncation, so 256 becomes 0 and 300 becomes 44.
        /// </summary>
        private byte[] Change(int[] data)
        {
            byte[] temp = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                temp[i] = (byte)data[i];
            }
            return temp;
        }

        /// <summary>
        /// Computes the Curve25519 shared secret, then hashes a big-endian counter of 1, the
        /// secret, the other public key and our public key with SHA-256; the 32-byte digest is the
        /// key-encryption key for the AES unwrap. The order matters, since swapping the two public
        /// keys gives a different key.
        /// </summary>
        public byte[] Curve25519Unwrap(byte[] myPublicKey, byte[] myPrivateKey, byte[] otherPublicKey, byte[] wrappedKey)
        {

            Sha256Digest sha256 = new Sha256Digest();
            byte[] sharekey = Curve25519.Agreement(otherPublicKey, myPrivateKey);
            byte[] counter = new byte[] { (byte)0, (byte)0, (byte)0, (byte)1 };
            byte[] input = new byte[sha256.GetDigestSize()];
            sha256.Reset();
            sha256.BlockUpdate(counter, 0, counter.Length);
            sha256.BlockUpdate(sharekey, 0, sharekey.Length);
            sha256.BlockUpdate(otherPublicKey, 0, otherPublicKey.Length);
            sha256.BlockUpdate(myPublicKey, 0, myPublicKey.Length);
            sha256.DoFinal(input, 0);
            return AES_KeyWrap.UnwrapKey(input, wrappedKey);
        }

        /// <summary>
        /// A 72-byte persistent key splits into the sender's 32-byte public key and a 40-byte
        /// wrapped key; the class KEY acts as our private key and PBKY as our public key. Any other
        /// length returns null.
        /// </summary>
        public byte[] UnwrapCurve25519(int persistent_class, byte[] persistent_key)
        {
            //Using the metadata/key-value pair to decrypt the file content

            if (persistent_key.Length != 72)
                return null;
            byte[] KEY = (byte[])((Dictionary<string, object>)ClassKeys[persistent_class])["KEY"];
            byte[] PBKY = (byte[])((Dictionary<string, object>)ClassKeys[persistent_class])["PBKY"];
            byte[] otherPublicKey = new byte[32];
            Array.Copy(persistent_key, 0, otherPublicKey, 0, 32);
            int lenght = persistent_key.Length - 32;
            byte[] wrappedKey = new byte[lenght];
            Array.Copy(persistent_key, 32, wrappedKey, 0, lenght);
            return Curve25519Unwrap(PBKY, KEY, otherPublicKey, wrappedKey);
        }

        private byte[] AESUnwrap(byte[] kek, byte[] wrapped)
        {
            return AES_KeyWrap.UnwrapKey(kek, wrapped);
        }

        /// <summary>
        /// Sets the flag that DoubleSaltPassocode checks and forwards it to the current deriver, if
        /// there is one, so a running derivation can stop early.
        /// </summary>
        public void CancelProgress()
        {
            isCancel = true;
            if (this.bKDF2DeriveBytes != null)
            {
                this.bKDF2DeriveBytes.isCancel = true;
            }
        }

        private PBKDF2DeriveBytes bKDF2DeriveBytes;
        private bool isCancel;

        #endregion

        #region public Methods
        /// <summary>
        /// Derives a 16-byte key with PBKDF2-HMAC-SHA256 over the given salt with 20000 iterations,
        /// then AES-unwraps wrapedKey with it; any exception gives null.
        /// </summary>
        public byte[] UnlockKeyChainKeybagWithPasscode(string password, byte[] wrapedKey, byte[] salt)
        {
            byte[] unwrapedKey = null;
            try
            {
                byte[] passcode_key = PBKF2Provider.GetProvider<HMACSHA256>(password, salt, 20000).GetBytes(16);
                unwrapedKey = AESUnwrap(passcode_key, wrapedKey);
            }
            catch (Exception e)
            {
            }
            return unwrapedKey;
        }

        /// <summary>
        /// Decrypts with AES-GCM using the unwrapped key, the given nonce and tag, and no
        /// associated data; a failed unwrap or any exception returns null.
        /// </summary>
        public byte[] DecryptNoteContent(string password, byte[] noteByte, byte[] wrapedKey, byte[] verctor, byte[] salt, byte[] tag)
        {
            byte[] decryptData = null;
            try
            {
                byte[] unwrapedKey = UnlockKeyChainKeybagWithPasscode(password, wrapedKey, salt);
                if (unwrapedKey == null || unwrapedKey.Length == 0)
                {
                    return null;
                }
                decryptData = AESGCM.Decrypt(unwrapedKey, verctor, null, noteByte, tag, null);

            }
            catch (Exception e)
            {
                decryptData = null;
            }
            return decryptData;
        }

        #endregion
    }
}
