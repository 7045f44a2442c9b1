/*
 * Base for data-access classes that clone or insert records into backup databases. Subclasses set
 * TotalCount and then assign TransferdCount as they work; the setter routes each value through
 * CommitProgress, which raises Progress with the fraction completed.
 */
using System;
using System.Collections.Generic;

using PhoneTrans.Enums;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData
{
    /// <summary>
    /// 数据读取写入基类
    /// </summary>
    public abstract class DALBase
    {
        internal string _reminderKey = "";

        public List<string> attachmentFiles { get; internal set; } = new List<string>();
        public Dictionary<string, string> attaDataDic { get; internal set; } = new Dictionary<string, string>();
        public long TotalCount { get; set; }
        long _transferedCount;
        /// <summary>
        /// The getter returns the last accepted count, not necessarily the last value assigned.
        /// </summary>
        protected long TransferdCount
        {
            get
            {
                return _transferedCount;
            }
            set
            {
                CommitProgress(value);
            }
        }
        /// <summary>
        /// Keeps the new count only when it does not exceed TotalCount, but always raises Progress.
        /// For example, TotalCount 200 and a value of 50 report 0.25, while a zero count reports 0
        /// with no division.
        /// </summary>
        private void CommitProgress(long value)
        {
            if (value <= TotalCount)
            {
                _transferedCount = value;
            }
            if (_transferedCount != 0)
            {
                Progress?.Invoke((double)_transferedCount / TotalCount);
            }
            else
            {
                Progress?.Invoke(_transferedCount);
            }
        }
        public long SuccessCount { get; protected set; }
        /// <summary>
        /// IOS版本
        /// </summary>
        public Version iOSVersion { get; set; }
        /// <summary>
        /// 备份路径
        /// </summary>
        public string BackupPath { get; set; }
        public string DeviceName { get; set; }
        public event Action<double> Progress;

        /// <summary>
        /// 复制一个数据库
        /// </summary>
        internal abstract bool CloneDataBaseTables();
        /// <summary>
        /// 合并备份,将数据插入到目标数据库
        /// </summary>
        internal abstract bool InsertDataBaseTables();

        /// <summary>
        /// Takes the records to write as a caller-supplied list.
        /// </summary>
        internal abstract bool InsertUniversalToDataBase(List<object> datas);
    }
}
