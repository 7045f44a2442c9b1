using System.Collections.Generic;
using calriVio.Core.Backup.Model.ManifestModel;
namespace calriVio.Core.Backup.Model.CacheModel
{
    /// <summary>
    /// 解锁数据模型
    /// </summary>
    public class UnlockModel
    {
        /// <summary>
        /// 加密文件路径
        /// </summary>
        public string UnlockBackupPath { get; set; }

        /// <summary>
        /// 解密后存储路径
        /// </summary>
        public string UnlockedBackupPath { get; set; }

        /// <summary>
        /// 文件数组
        /// </summary>
        public List<MBFileRecord> FileRecords { get; set; }

        /// <summary>
        /// 解密实体
        /// </summary>
        public object Decription { get; set; }

        /// <summary>
        /// 解密密码
        /// </summary>
        public string BackupPassword { get; set; }
    }
}
