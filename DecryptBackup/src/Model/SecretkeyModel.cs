/*
 * Serializable key settings for one backup, where the key bag bytes and config file name are
 * excluded from serialization, so they are empty after loading and must be filled again.
 */
using System.Runtime.Serialization.Formatters.Binary;

namespace DecryptBackup.Model
{
    [System.Serializable]
    public class SecretkeyModel
    {
        //Manifest.plist文件的MD5
        public string ManifestMD5;
        //保存的Manifest的路径
        public string ManifestPath;
        //备份的初始密码
        public string BackupPassword;
        //Manifest.db文件的MD5 当Manifest.db改变时，则需要重新更新
        public string ManifestDataBaseMD5;
        //加密密钥的文件地址
        public string KeyBagName;
        //加密密钥 data  不需要反序列化
        [System.NonSerialized]
        public byte[] KeyBag;
        //配置文件地址
        [System.NonSerialized]
        public string FileName;
    }
}
