using System;
using System.Collections.Generic;

namespace DecryptBackup.Model
{
    /// <summary>
    /// record manifest read model
    /// </summary>
    [Serializable]
    public class ManifestDataBaseRecordModel
    {
        /// <summary>
        /// ManifestDataBase file MD5
        /// </summary>
        public string ManifestDataBaseMD5;

        /// <summary>
        /// record List file name
        /// </summary>
        public string ManifestDataBaseRecordName;

        /// <summary>
        /// ManifestDataBase file path
        /// </summary>
        public string ManifestDataBasePath;

        /// <summary>
        /// the record list count
        /// </summary>
        public int RecordsCount;

        /// <summary>
        /// record list
        /// </summary>
        public List<string> ManifestDataBaseRecordList;

        /// <summary>
        /// program start the read record list
        /// </summary>
        [NonSerialized]
        public List<object> ManifestDataBaseRecord;

        /// <summary>
        /// the file name which serialize the this class
        /// </summary>
        [NonSerialized]
        public string FileName;

        /// <summary>
        /// read iPhone backup Manifest.db file more thread to read cache  lock 
        /// </summary>
        [NonSerialized]
        public object lockRecordList;

        /// <summary>
        /// more thread to to read backup manifest record data write to local cache 
        /// </summary>
        [NonSerialized]
        public int writeCount;
        /// <summary>
        /// more thread to read manifest data write end mark
        /// </summary>
        [NonSerialized]
        public int writedCount;
        /// <summary>
        /// read manifest cache count end mark
        /// </summary>
        [NonSerialized]
        public int readedCount;
    }


    /// <summary>
    /// the secret key cache model
    /// </summary>
    [Serializable]
    public class SecretkeyModel
    {
        /// <summary>
        /// Manifest.plist file MD5
        /// </summary>
        public string ManifestMD5;

        /// <summary>
        /// Manifest.plist file path
        /// </summary>
        public string ManifestPath;

        /// <summary>
        /// the backup password
        /// </summary>
        public string BackupPassword;

        /// <summary>
        /// ManifestDataBase file MD5 
        /// </summary>
        public string ManifestDataBaseMD5;

        /// <summary>
        /// the keys file save name
        /// </summary>
        public string KeyBagName;

        /// <summary>
        /// the keyBag init by backup password
        /// </summary>
        [NonSerialized]
        public byte[] KeyBag;

        /// <summary>
        /// the file name which serialize this class 
        /// </summary>
        [NonSerialized]
        public string FileName;
    }
}
