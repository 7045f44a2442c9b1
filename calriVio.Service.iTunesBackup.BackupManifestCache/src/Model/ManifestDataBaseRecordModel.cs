using System;
using System.Collections.Generic;

namespace calriVio.Service.iTunesBackup.BackupManifestCache.Model
{
    /// <summary>
    /// 备份manifest 数据库记录缓存
    /// </summary>
    [Serializable]
    public class ManifestDataBaseRecordModel
    {

        /// <summary>
        /// 备份manifest 数据库md5 唯一标识
        /// </summary>
        public string ManifestDataBaseMD5;

        /// <summary>
        /// 备份manifest 数据库记录存储名称
        /// </summary>
        public string ManifestDataBaseRecordName;

        /// <summary>
        /// 备份manifest 数据库记录文件路径(可以是备份文件夹路径)
        /// </summary>
        public string ManifestDataBasePath;

        /// <summary>
        /// 记录数
        /// </summary>
        public int RecordsCount;

        /// <summary>
        /// 记录文件总数
        /// </summary>
        public List<string> ManifestDataBaseRecordList;

        /// <summary>
        /// 备份manifest_backup文件存储的路径列表和数据库全路径对应记录列表 manifest分成多个文件分别压缩保存（非线程安全集合）
        /// </summary>
        [NonSerialized]
        public List<object> ManifestDataBaseRecord;

        /// <summary>
        /// 文件名称
        /// </summary>
        [NonSerialized]
        public string FileName;

        [NonSerialized]
        public object lockRecordList;

        /// <summary>
        /// 写入次数
        /// </summary>
        [NonSerialized]
        public int writeCount = 0;

        /// <summary>
        /// 写入完成次数
        /// </summary>
        [NonSerialized]
        public int writedCount = 0;

        /// <summary>
        /// 读取完成次数
        /// </summary>
        [NonSerialized]
        public int readedCount = 0;
    }
}
