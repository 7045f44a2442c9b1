/*
 * Cache entry for one manifest database's records, where only the MD5, name, path, count and
 * string list are serialized and the remaining fields are runtime-only state.
 */
using System.Collections.Generic;
namespace DecryptBackup.Model
{
    //要缓存的数据项模型
    [System.Serializable]
    public class ManifestDataBaseRecordModel
    {
        public string ManifestDataBaseMD5;
        public string ManifestDataBaseRecordName;
        public string ManifestDataBasePath;
        public int RecordsCount;
        public List<string> ManifestDataBaseRecordList;
        [System.NonSerialized]
        public List<object> ManifestDataBaseRecord;
        [System.NonSerialized]
        public string FileName;
        /// <summary>
        /// Not serialized, so it is null after deserialization and must be assigned again before
        /// any code locks on it.
        /// </summary>
        [System.NonSerialized]
        public object lockRecordList;
        [System.NonSerialized]
        public int writeCount = 0;
        [System.NonSerialized]
        public int writedCount = 0;
        [System.NonSerialized]
        public int readedCount = 0;
    }
}
