/*
 * Restores contacts by merging every contact collection into the Contact field of one protobuf
 * device message and uploading its bytes with one HttpRestore.UploadInfo call tagged CONTACT.
 * Progress percentages pass straight to the base event. Success sets SuccessCount to the contact
 * count, and failure records each contact by full name.
 */
namespace calriVio.AndroidCore.Restore.Transfer
{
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
    using global::Shared;
    using Google.Protobuf.Collections;
    using Google.Protobuf;

    public class ImportContact : ImportBase
    {
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }

        private readonly string _pathInDevice = @"\Contacts.list";

        /// <summary>
        /// A list of contact collections or a single collection is accepted; anything else returns
        /// with no upload and no record.
        /// </summary>
        public override void StartImport(string _deviceIp, bool _merge, object data)
        {
            List<RepeatedField<SELLEVEXContact>> dataList = new List<RepeatedField<SELLEVEXContact>>();
            if (data is List<RepeatedField<SELLEVEXContact>>)
            {
                dataList.AddRange(data as List<RepeatedField<SELLEVEXContact>>);
            }
            else if (data is RepeatedField<SELLEVEXContact>)
            {
                dataList.Add(data as RepeatedField<SELLEVEXContact>);
            }
            else
            {
                return;
            }
            var _device = new SELLEVEXDevice();
            foreach (var item in dataList)
            {
                _device.Contact.Add(item);
            }

            var buffer = _device.ToByteArray();
            Trace.TraceInformation(string.Format("import contact to android count: {0}", _device.Contact.Count));
            var restore = new HttpRestore(_deviceIp, _merge);
            restore.UploadProgressEvent += Restore_UploadProgressEvent;
            // Unlike calendars and call logs, the size argument grows by 5000 per contact, so 10
            // contacts pass 50000.
            var res = restore.UploadInfo("", MenuItemCategory.CONTACT, new MemoryStream(buffer), _pathInDevice, _device.Contact.Count * 5000);
            restore.UploadProgressEvent -= Restore_UploadProgressEvent;
            if (res)
            {
                // Each contact counts once, so SuccessCount equals the number of contacts
                // serialized, however many collections held them.
                SuccessCount = _device.Contact.Count;
            }

            if (!res)
            {
                dataList.ForEach(p =>
                {
                    p.ToList().ForEach(q =>
                    {
                        // One FAIL entry per contact, keyed by CFullName, so the result list
                        // mirrors what was sent.
                        ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.FAIL, q.CFullName);
                    });
                });
            }
        }

        private void Restore_UploadProgressEvent(string arg1, double arg2)
        {
            OnTransferProgressEvent("", arg2);
        }
    }
}
