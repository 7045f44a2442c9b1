/*
 * Wraps one MBFileRecord from the backup manifest for display and restore, and adds names, sizes,
 * backup and decryption paths of its own. FilePath, FileDomain, Encryption_Key and FileType read
 * straight from MbFileRecord. The record must therefore be set, through the one-argument
 * constructor or the property, before any of them is read; after the parameterless constructor
 * they throw NullReferenceException until it is.
 */
namespace calriVio.Core.Backup.Model.ManifestModel
{
    /// <summary>
    /// Manifest.db数据库中数据存储模型
    /// </summary>
    public class ManifestDataModel
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; } = "";
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath => MbFileRecord.Path;
        /// <summary>
        /// 文件是否存在
        /// </summary>
        public bool IsFileExist { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get; set; }
        /// <summary>
        /// 文件域
        /// </summary>
        public string FileDomain => MbFileRecord.Domain;
        /// <summary>
        /// 文件记录对象
        /// </summary>
        public MBFileRecord MbFileRecord { get; set; }
        /// <summary>
        /// 文件备份路径
        /// </summary>
        public string FileBackUpPath { get; set; } = "";
        /// <summary>
        /// 数据字段
        /// </summary>
        public string Data { get; set; } = "";
        /// <summary>
        /// 文件编辑时间
        /// </summary>
        public string EditTime { get; set; } = "";
        /// <summary>
        /// 加密KEY
        /// </summary>
        public byte[] Encryption_Key => MbFileRecord.Encryption_Key;
        /// <summary>
        /// 解密文件路径
        /// </summary>
        public string DecryptionPath { get; set; } = "";

        /// <summary>
        /// 显示文件路径
        /// </summary>
        public string DisplayFilePath { get; set; } = "";
        /// <summary>
        /// Pairs with DisplayFilePath; both start empty.
        /// </summary>
        public string DisplayFileName { get; set; } = "";

        /// <summary>
        /// 文件类型（0 ： 目录 ， 1 ：  普通文件， 2 ： 链接文件）
        /// </summary>
        public int FileType
        {
            get
            {
                // isOverTen is NonSerialized, so a record restored by binary deserialization reads
                // false here and takes the else branch.
                if(MbFileRecord.isOverTen)
                {
                    return MbFileRecord.flagType;
                }
                else
                {
                    // Maps flagType 3 to 1 and any other value to 2. For example, flagType 4 gives
                    // 2, so this branch never yields 0.
                    return MbFileRecord.flagType == 3 ? 1 : 2;
                }
            }
        }
        /// <summary>
        /// 是否是普通文件
        /// </summary>
        public bool IsFile { get; set; }
        /// <summary>
        /// 备份路径
        /// </summary>
        public string BackupPath { get; set; } = "";
        /// <summary>
        /// 构造函数
        /// </summary>
        public ManifestDataModel()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="record">MBFileRecord</param>
        public ManifestDataModel(MBFileRecord record)
        {
            // Stores the reference only, so later changes to the record show through the read-only
            // properties.
            this.MbFileRecord = record;
        }
    }
}
