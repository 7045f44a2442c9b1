using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace calriVio.Utilities.PTApplication
{
    /// <summary>
    /// The results of the running transfer, shared by every step of it: the total and success
    /// counts the steps add, and a record of each item that failed or was skipped. A transfer
    /// screen clears it when a run starts and reads the counts and records when it ends. While
    /// IsCanRecord is false nothing is counted or recorded.
    /// </summary>
    public class ResultDataManager
    {
        private static readonly object _lock = new object();
        private static ResultDataManager _instance;
        private static readonly List<ResultModel> _resultList = new List<ResultModel>();
        private static long _totalCount;
        private static long _successCount;

        private ResultDataManager()
        {
        }

        public static ResultDataManager Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new ResultDataManager();
                    }
                    return _instance;
                }
            }
        }

        public static bool IsCanRecord { get; set; } = true;

        public static long TotalCount
        {
            get { lock (_lock) { return _totalCount; } }
        }

        public static long SuccessCount
        {
            get { lock (_lock) { return _successCount; } }
        }

        /// <summary>
        /// The number of recorded items.
        /// </summary>
        public static long FailedCount
        {
            get { lock (_lock) { return _resultList.Count; } }
        }

        /// <summary>
        /// A copy of the records made since the last ClearRecord, in the order they were made.
        /// </summary>
        public List<ResultModel> ResultList
        {
            get { lock (_lock) { return new List<ResultModel>(_resultList); } }
        }

        /// <summary>
        /// Drops the counts and records of the previous run.
        /// </summary>
        public static void ClearRecord()
        {
            lock (_lock)
            {
                _resultList.Clear();
                _totalCount = 0;
                _successCount = 0;
            }
        }

        public void AddTotalCount(double count)
        {
            if (!IsCanRecord)
                return;
            lock (_lock)
            {
                _totalCount += (long)count;
            }
        }

        public void AddSuccessCount(double count)
        {
            if (!IsCanRecord)
                return;
            lock (_lock)
            {
                _successCount += (long)count;
            }
        }

        /// <summary>
        /// Records an item that did not go through: where it happened, why, and the item itself.
        /// The reason and the error are written to the log only.
        /// </summary>
        public void Record(TransmissionType location, EnumTransferResult result, object item, object error = null)
        {
            if (!IsCanRecord)
                return;
            lock (_lock)
            {
                _resultList.Add(new ResultModel() { FailedLocation = location, TransferItem = item });
            }
            Trace.TraceInformation(string.Format("Transfer result recorded: {0} {1} <{2}> {3}", location, result, ItemText(item), error));
        }

        /// <summary>
        /// The item as the log shows it; its type name where it cannot be shown as text (the Android
        /// records' protobuf messages have no text form here).
        /// </summary>
        private static string ItemText(object item)
        {
            try
            {
                return Convert.ToString(item);
            }
            catch (Exception)
            {
                return item.GetType().Name;
            }
        }
    }
}
