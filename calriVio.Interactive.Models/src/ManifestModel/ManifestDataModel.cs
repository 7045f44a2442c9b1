/*
 * Holds one manifest entry for display and backup handling. The path, domain, key and type
 * properties read straight through to the wrapped MBFileRecord. The other properties are plain
 * settable strings and flags that start as empty strings or false. The parameterless constructor
 * leaves MbFileRecord null, so FilePath, FileDomain, Encryption_Key and FileType throw a
 * NullReferenceException until a record is assigned.
 */
namespace calriVio.Interactive.Models.ManifestModel
{
    /// <summary>
    /// Manifest 数据结构
    /// </summary>
    public class ManifestDataModel
    {
        public ManifestDataModel()
        {
        }
        /// <summary>
        /// 构造函数,传入枚举的节点Node
        /// </summary>
        public ManifestDataModel(MBFileRecord record)
        {
            // Every pass-through getter below reads from this record at call time, so assigning a
            // different MbFileRecord later changes what FilePath, FileDomain, Encryption_Key and
            // FileType return.
            this.MbFileRecord = record;
        }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            // FileName and the other string auto-properties here start as an empty string rather
            // than null, so callers can compare or test them with string.IsNullOrEmpty without a
            // separate null check.
            get;
            set;
        } = "";

        /// <summary>
        /// 文件据备份后的路径 
        /// </summary>
        public string FileBackUpPath
        {
            get;
            set;
        } = "";

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath
        {
            get { return MbFileRecord.Path; }

        }
        /// <summary>
        /// 文件数据
        /// </summary>
        public string Data
        {
            get;
            set;
        } = "";

        /// <summary>
        /// 最后编辑修改时间
        /// </summary>
        public string EditTime
        {
            get;
            set;
        } = "";

        /// <summary>
        /// 判断对应的备份的文件是否存在
        /// </summary>
        public bool IsFileExist
        {
            get;
            set;
        }

        /// <summary>
        /// 文件是否已经删除
        /// </summary>
        public bool IsDirty
        {
            get;
            set;
        }

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize
        {
            get;
            set;
        }

        /// <summary>
        /// 文件域
        /// </summary>
        public string FileDomain
        {
            get { return this.MbFileRecord.Domain; }
        }

        /// <summary>
        /// 文件记录 MbFileRecord
        /// </summary>
        public MBFileRecord MbFileRecord
        {
            get;
            set;
        }

        /// <summary>
        /// 解密后的存储路径
        /// </summary>
        public string DecryptionPath
        {
            get;
            set;
        } = "";

        /// <summary>
        /// 解密后的key
        /// </summary>
        public byte[] Encryption_Key
        {
            get { return this.MbFileRecord.Encryption_Key; }
        }

        /// <summary>
        /// 0是普通文件 1是APP文件 2是CHAT 3是实时APP
        /// </summary>
        public int FileType
        {
            get
            {
                // When isOverTen is set, flagType is returned unchanged. Otherwise the result
                // collapses to two values: flagType 3 gives 1, and any other flagType, such as 0
                // or 2, gives 2.
                if (this.MbFileRecord.isOverTen)
                {
                     return  this.MbFileRecord.flagType;                  
                }
                else
                {
                    if (this.MbFileRecord.flagType==3)
                    {
                        return 1;
                    }
                    else
                    {
                        return 2;
                    }
                }
            }
        }

        /// <summary>
        /// 文件是否UI显示,顶层文件是手机UI显示第一层文件夹
        /// </summary>
        public bool IsFile
        {
            get;
            set;
        }

        /// <summary>
        /// 界面上显示的解后的地址
        /// </summary>
        public string DisplayFilePath
        {
            get;
            set;
        } = "";

        /// <summary>
        /// 界面上显示的解后的文件名称
        /// </summary>
        public string DisplayFileName
        {
            get;
            set;
        } = "";

        /// <summary>
        /// Repire文件的存储路径
        /// </summary>
        public string BackupPath { get; set; } = "";
    }
}
