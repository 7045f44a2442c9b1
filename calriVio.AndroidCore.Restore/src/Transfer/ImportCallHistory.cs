/*
 * Restores call logs by merging every call contact, with its history, into one protobuf device
 * message, serialized and sent through a single HttpRestore.UploadInfo call tagged HISTORY.
 * Success sets SuccessCount to the number of history entries. Failure records each call contact
 * once, by phone number, rather than each entry.
 */
namespace calriVio.AndroidCore.Restore.Transfer
{
    using global::Shared;
    using calriVio.AndroidCore.Android.Communicate.Restore;
    using calriVio.AndroidCore.Restore.Interface;
    using calriVio.Utilities.PTApplication;
    using calriVio.Utilities.ThreadOperation;
    using PhoneTrans.Enums.DeviceData;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Google.Protobuf.Collections;
    using Google.Protobuf;

    public class ImportCallHistory : ImportBase
    {
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {

        }

        public override void OnThreadPaused()
        {
        }

        readonly string _pathInDevice = @"\Messages.list";

        /// <summary>
        /// Accepts a list of contact collections or one collection; any other type returns
        /// immediately.
        /// </summary>
        public override void StartImport(string _deviceIp, bool _merge, object data)
        {
            List<RepeatedField<SELLEVEXCallContact>> dataList = new List<RepeatedField<SELLEVEXCallContact>>();
            if (data is List<RepeatedField<SELLEVEXCallContact>>)
            {
                dataList.AddRange(data as List<RepeatedField<SELLEVEXCallContact>>);
            }
            else if (data is RepeatedField<SELLEVEXCallContact>)
            {
                dataList.Add(data as RepeatedField<SELLEVEXCallContact>);
            }
            else
            {
                return;
            }
            var _device = new SELLEVEXDevice();
            foreach (var item in dataList)
            {
                _device.CallContact.Add(item);
            }
            Trace.TraceInformation(string.Format("import call history to android count: {0}", _device.CallContact.Sum(p => p.History.Count)));
            var buffer = _device.ToByteArray();
            var restore = new HttpRestore(_deviceIp, _merge);
            restore.UploadProgressEvent += Restore_UploadProgressEvent;
            // The size argument scales by 3000 per call contact, so 5 contacts give 15000.
            var res = restore.UploadInfo("", MenuItemCategory.HISTORY, new MemoryStream(buffer), _pathInDevice, _device.CallContact.Count * 3000);
            restore.UploadProgressEvent -= Restore_UploadProgressEvent;
            if (res)
            {
                // Sums History entries over contacts: a contact with 4 calls and one with 2 give
                // 6, even though only two contacts were sent.
                SuccessCount = _device.CallContact.Sum(p => p.History.Count);
            }

            if (!res)
            {
                // Failure is recorded per contact: with the 6 calls above, only two FAIL records
                // are written.
                dataList.ForEach(p =>
                {
                    p.ToList().ForEach(q =>
                    {
                        ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.FAIL, q.CcPhoneNumber);
                    });
                });
            }
        }

        private void Restore_UploadProgressEvent(string arg1, double arg2)
        {
            // Forwards the percent with an empty name, since the whole list travels as one buffer.
            OnTransferProgressEvent("", arg2);
        }
    }
}
