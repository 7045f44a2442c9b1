/*
 * Serializable record for one file entry: domain, path, link target, hash and other strings, each
 * kept as raw bytes with two leading bytes and as decoded text, some with an ASCII flag, plus
 * mode, owner ids, three timestamps, length, protection class, properties and key data. The helper
 * methods classify the entry by masking Mode and comparing the result with MASK_TYPE.
 */
using System;
using System.Security.Cryptography;
namespace calriVio.Interactive.Models.ManifestModel
{
    [Serializable]
    public class MBFileRecord
    {
        /// <summary>
        /// Excluded from binary serialization, so it comes back false after a round trip.
        /// </summary>
        [NonSerialized]
        public bool isOverTen = false;
        public string key;
        public string oldKey;
        public byte DomainByte0;
        public byte DomainByte1;
        public byte[] DomainBytes;//Domain分割的数组
        public string Domain = null;
        public byte PathByte0;
        public byte PathByte1;
        public byte[] PathBytes;
        public string Path = null;
        public byte LinkByte0;
        public byte LinkByte1;
        public byte[] LinkBytes;
        public string LinkTarget;
        public string LocalPath;
        public string DataHash = null;
        public bool IsHashASCII;//Sha1值是否为ASCII码
        public byte AlwaysByte0;
        public byte AlwaysByte1;
        public byte[] AlwaysBytes;
        public string alwaysNull = null;
        public bool IsAlwaysASCII;
        public byte[] dbyte = null;
        public string data = null;
        public ushort Mode;
        public ushort flagType;
        public int alwaysZero;
        public ulong inode;
        public uint UserId;
        public uint GroupId;
        public int aTimeSpan;
        public int bTimeSpan;
        public int cTimeSpan;
        public DateTime aTime;
        public DateTime bTime;
        public DateTime cTime;
        public byte[] lengbyte = null;
        public long FileLength;
        public byte[] flagbyte;
        public byte flag;
        public byte[] propertybyte;
        public byte PropertyCount;
        public byte ProtectionClass;
        public Property[] Properties;
        public byte[] fileByte = null;
        public byte[] Encryption_Key = null;
        public byte[] keyData;
        public string DbPath;

        public bool IsFolder;

        /// <summary>
        /// Keeps only the top four bits of Mode, the file-type bits of the POSIX st_mode layout;
        /// e.g. Mode 0x41ED gives 0x4000, a directory, and 0x81A4 gives 0x8000, a regular file.
        /// </summary>
        public int type()
        {
            return Mode & 0xF000;
        }

        public bool is_symbolic_link()
        {
            return type() == (int)MASK_TYPE.MASK_SYMBOLIC_LINK;
        }
        public bool is_regular_file()
        {
            return type() == (int)MASK_TYPE.MASK_REGULAR_FILE;
        }
        public bool is_directory()
        {
            return type() == (int)MASK_TYPE.MASK_DIRECTORY;
        }
    }

    /// <summary>
    /// Values match the POSIX file-type bits for symbolic link, regular file and directory; any
    /// other type value makes all three helpers return false.
    /// </summary>
    public enum MASK_TYPE
    {
        MASK_SYMBOLIC_LINK = 0xA000,
        MASK_REGULAR_FILE = 0x8000,
        MASK_DIRECTORY = 0x4000
    }
    /// <summary>
    /// Name and value of one property, each held as raw bytes with two leading bytes and as a
    /// decoded string; a single ASCII flag covers both.
    /// </summary>
    [Serializable]
    public struct Property
    {
        public byte NameByte0;
        public byte NameByte1;
        public byte[] NameBytes;
        public string Name;
        public byte ValueByte0;
        public byte ValueByte1;
        public byte[] ValueBytes;
        public string Value;
        public bool IsPropertyASCII;//判断Property属性无论是Name还是Value是否为ASCII码
    }
}
