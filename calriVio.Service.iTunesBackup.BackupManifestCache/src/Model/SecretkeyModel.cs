/*
 * Serializable record that links a manifest plist, identified by its MD5 and path, to a backup
 * password and the manifest database MD5.
 */
using System;

namespace calriVio.Service.iTunesBackup.BackupManifestCache.Model
{
    [Serializable]
    public class SecretkeyModel
    {
        /// <summary>
        /// manifestplist文件MD5用于标识唯一关系
        /// </summary>
        public string ManifestMD5;

        /// <summary>
        /// manifestplist文件路径
        /// </summary>
        public string ManifestPath;

        /// <summary>
        /// 备份密码
        /// </summary>
        public string BackupPassword;

        /// <summary>
        /// 备份manifestdb数据库文件md5
        /// </summary>
        public string ManifestDataBaseMD5;

        /// <summary>
        /// NonSerialized: the raw bytes are not written and come back null after deserialization,
        /// while KeyBagName is kept.
        /// </summary>
        [NonSerialized]
        public byte[] KeyBag;

        public string KeyBagName;

        [NonSerialized]
        public string FileName;
    }
}
