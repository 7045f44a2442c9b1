/*
 * Holds one file entry from the backup manifest as plain public fields: domain, path and link
 * target with their raw bytes, hash, mode, ownership, times, length, protection class, properties
 * and encryption key. Raw byte arrays sit beside their decoded strings, and nothing in the class
 * keeps the two in step. The four methods at the end classify the entry from Mode alone.
 */
using System;

namespace calriVio.Core.Backup.Model.ManifestModel
{
    /// <summary>
    /// MBFile 数据模型
    /// </summary>
    [Serializable]
    public class MBFileRecord
    {
        /// <summary>
        /// 获取或设置是否是IOS10系统备份文件
        /// </summary>
        [NonSerialized]
        public Boolean isOverTen = false;

        /// <summary>
        /// 获取或设置key
        /// </summary>
        public string key;

        /// <summary>
        /// A separate string from key; nothing in this class copies one into the other.
        /// </summary>
        public string oldKey;

        /// <summary>
        /// 获取或设置域0位
        /// </summary>
        public byte DomainByte0;

        /// <summary>
        /// 获取或设置域1位
        /// </summary>
        public byte DomainByte1;

        /// <summary>
        /// 获取或设置域字节
        /// </summary>
        public byte[] DomainBytes;

        /// <summary>
        /// 获取或设置域
        /// </summary>
        public string Domain;

        /// <summary>
        /// 获取或设置路径0位
        /// </summary>
        public byte PathByte0;

        /// <summary>
        /// 获取或设置路径1位
        /// </summary>
        public byte PathByte1;

        /// <summary>
        /// 获取或设置路径字节
        /// </summary>
        public byte[] PathBytes;

        /// <summary>
        /// 获取或设置路径
        /// </summary>
        public string Path;

        /// <summary>
        /// 获取或设置链接0位
        /// </summary>
        public byte LinkByte0;

        /// <summary>
        /// 获取或设置链接1位
        /// </summary>
        public byte LinkByte1;

        /// <summary>
        /// 获取或设置链接字节
        /// </summary>
        public byte[] LinkBytes;

        /// <summary>
        /// 获取或设置链接路径
        /// </summary>
        public string LinkTarget;

        /// <summary>
        /// 获取或设置本地路径
        /// </summary>
        public string LocalPath;

        /// <summary>
        /// 获取或设置哈希码
        /// </summary>
        public string DataHash;

        /// <summary>
        /// 获取或设置是否是哈希ASCII码
        /// </summary>
        public Boolean IsHashASCII;

        /// <summary>
        /// These fields follow the same shape as the domain, path and link groups: two single
        /// bytes, a byte array, a string and an ASCII flag.
        /// </summary>
        public byte AlwaysByte0;

        public byte AlwaysByte1;

        public byte[] AlwaysBytes;

        public string alwaysNull;

        public Boolean IsAlwaysASCII;

        public byte[] dbyte;

        public string data;

        /// <summary>
        /// A Unix-style mode word; type() keeps only its top four bits, which hold the file type.
        /// </summary>
        public ushort Mode;

        /// <summary>
        /// 获取或设置IOS10系统备份文件类型
        /// </summary>
        public ushort flagType;



        /// <summary>
        /// An ordinary int; nothing here fixes its value.
        /// </summary>
        public int alwaysZero;

        /// <summary>
        /// inode, UserId and GroupId are kept as unsigned integers.
        /// </summary>
        public UInt64 inode;

        public UInt32 UserId;

        public UInt32 GroupId;

        /// <summary>
        /// aTimeSpan, bTimeSpan and cTimeSpan are Int32 values kept beside the DateTime fields
        /// aTime, bTime and cTime; nothing here converts between the two forms.
        /// </summary>
        public Int32 aTimeSpan;

        public Int32 bTimeSpan;

        public Int32 cTimeSpan;

        /// <summary>
        /// 最后访问时间
        /// </summary>
        public DateTime aTime;

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime bTime;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime cTime;

        /// <summary>
        /// 大小字节
        /// </summary>
        public byte[] lengbyte;

        /// <summary>
        /// 文件长度
        /// </summary>
        public long FileLength;

        /// <summary>
        /// flag字节
        /// </summary>
        public byte[] flagbyte;

        /// <summary>
        /// flag值
        /// </summary>
        public byte flag;

        /// <summary>
        /// propertybyte and PropertyCount sit beside the Properties array, and nothing here keeps
        /// the count equal to the array length.
        /// </summary>
        public byte[] propertybyte;

        public byte PropertyCount;
       
        /// <summary>
        /// 加密文件类型
        /// </summary>
        public byte ProtectionClass;

        /// <summary>
        /// 加密单元
        /// </summary>
        public Property[] Properties;

        /// <summary>
        /// 文件内容字节
        /// </summary>
        public byte[] fileByte;

        /// <summary>
        /// 加密字节
        /// </summary>
        public byte[] Encryption_Key;

        /// <summary>
        /// keyData字节
        /// </summary>
        public byte[] keyData;

        /// <summary>
        /// 数据库路径
        /// </summary>
        public string DbPath;

        /// <summary>
        /// 是否是文件夹
        /// </summary>
        public bool IsFolder;

        /// <summary>
        /// 类型
        /// </summary>
        /// <returns></returns>
        public int type()
        {
            // Masks Mode with 0xF000 so only the file-type bits remain; for example, Mode 0x81A4
            // gives 0x8000. Convert.ToInt32 with base 16 accepts the 0x prefix.
            return this.Mode & Convert.ToInt32("0xF000", 16);
        }

        /// <summary>
        /// 是否是链接文件
        /// </summary>
        /// <returns></returns>
        public bool is_symbolic_link()
        {
            // True when the type bits equal 0xA000, the POSIX symbolic-link type.
            return this.type() == Convert.ToInt32("0xA000", 16);
        }

        /// <summary>
        /// 是否是文件
        /// </summary>
        /// <returns></returns>
        public bool is_regular_file()
        {
            // True when the type bits equal 0x8000, the POSIX regular-file type; Mode 0x81A4
            // passes.
            return this.type() == Convert.ToInt32("0x8000", 16);
        }

        /// <summary>
        /// 是否是文件夹
        /// </summary>
        /// <returns></returns>
        public bool is_directory()
        {
            // True when the type bits equal 0x4000, the POSIX directory type; Mode 0x41ED passes
            // and 0x81A4 fails.
            return this.type() == Convert.ToInt32("0x4000", 16);
        }
    }
}
