/*
 * Restores calendar accounts by packing every account, with its events, into one protobuf device
 * message and uploading it in a single HttpRestore.UploadInfo call. Upload progress is forwarded
 * as a percent through the base progress event. On success SuccessCount becomes the total event
 * count; on failure every event is recorded as failed by its name.
 */
namespace calriVio.AndroidCore.Restore.Transfer
{
    using calriVio.AndroidCore.Android.Communicate.Restore;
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

    public class ImportCalendar : ImportBase
    {
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }

        private readonly string _pathInDevice = @"\Contacts.list";

        /// <summary>
        /// Accepts either a list of account collections or a single collection; any other data type
        /// returns at once with nothing counted or recorded.
        /// </summary>
        public override void StartImport(string _deviceIp, bool _merge, object data)
        {
            List<RepeatedField<SELLEVEXCalendarAccount>> list = new List<RepeatedField<SELLEVEXCalendarAccount>>();
            if (data is List<RepeatedField<SELLEVEXCalendarAccount>>)
            {
                list.AddRange(data as List<RepeatedField<SELLEVEXCalendarAccount>>);
            }
            else if (data is RepeatedField<SELLEVEXCalendarAccount>)
            {
                list.Add(data as RepeatedField<SELLEVEXCalendarAccount>);
            }
            else
            {
                return;
            }           
            var _device = new SELLEVEXDevice();
            foreach (var item in list)
            {
                _device.Account.Add(item);
            }
            // All accounts go out as one serialized buffer, so the upload succeeds or fails as a
            // whole.
            var buffer = _device.ToByteArray();
            Trace.TraceInformation(string.Format("import calendar to android count: {0}", _device.Account.Sum(p => p.Event.Count)));
            var restore = new HttpRestore(_deviceIp, _merge);
            restore.UploadProgressEvent += Restore_UploadProgressEvent;
            // The last argument grows by 3000 per account, so two accounts pass 6000.
            var res = restore.UploadInfo("", MenuItemCategory.CALENDAR, new MemoryStream(buffer), _pathInDevice, _device.Account.Count * 3000);
            restore.UploadProgressEvent -= Restore_UploadProgressEvent;
            if (res)
            {            
                // Counts events, not accounts: two accounts holding 3 and 4 events give 7.
                SuccessCount = _device.Account.Sum(p => p.Event.Count);
            }

            if (!res)
            {
                list.ForEach(p =>
                {
                    p.ToList().ForEach(q =>
                    {
                        q.Event.ToList().ForEach(a => 
                        {
                            ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.FAIL, a.EName);
                        });
                    });
                });
            }
        }

        private void Restore_UploadProgressEvent(string arg1, double arg2)
        {
            // The name from HttpRestore is dropped; only the percent reaches subscribers.
            OnTransferProgressEvent("", arg2);
        }
    }
}
