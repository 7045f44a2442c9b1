/*
 * Tracks one queued lookup: its source, latest requested category, cached parsed data, a
 * per-source lock and a cancel flag.
 */
using PhoneTrans.Enums;
using DeviceData = PhoneTrans.Enums.DeviceData;
namespace PhoneTrans.Query.Android.Model
{
    class QueryWaitModel
    {
        public string BackupPath { get; set; }
        public string DeviceIP { get; set; }
        public DeviceData.MenuItemCategory QueryType { get; set; }
        public SELLEVEXDevice Data { get; set; }
        public object LockQuery { get; set; } = new object();
        public bool IsCancel { get; set; }
    }
}
