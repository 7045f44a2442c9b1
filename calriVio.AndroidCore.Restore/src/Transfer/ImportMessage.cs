/*
 * Restores text messages in two phases. Attachment files found on disk are first uploaded through
 * an inner ImportFile. Then all chats are serialized into one protobuf device message and sent
 * with HttpRestore.UploadInfo, unless IsSkip is set by then. Both phases share one progress scale
 * weighted by _uploadInfoProcess.
 */
namespace calriVio.AndroidCore.Restore.Transfer
{
    using calriVio.AndroidCore.Android.Communicate.Restore;
    using calriVio.Utilities.Extensions;
    using calriVio.Utilities.PTApplication;
    using calriVio.Utilities.ThreadOperation;
    using PhoneTrans.Enums.DeviceData;
    using Shared.BasicData;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Google.Protobuf.Collections;
    using Google.Protobuf;

    public class ImportMessage : ImportBase
    {
        readonly string _pathInDevice = @"\CallLogs.list";
        /// <summary>
        /// Share of overall progress given to the chat upload: 1 with no attachments, otherwise
        /// 0.2, leaving 0.8 for attachments.
        /// </summary>
        private double _uploadInfoProcess;

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }

        public override void StartImport(string _deviceIp, bool _merge, object data)
        {
            List<RepeatedField<IMBSMSChat>> mDataList = new List<RepeatedField<IMBSMSChat>>();
            if (data is List<RepeatedField<IMBSMSChat>>)
            {
                mDataList.AddRange(data as List<RepeatedField<IMBSMSChat>>);
            }
            else if (data is RepeatedField<IMBSMSChat>)
            {
                mDataList.Add(data as RepeatedField<IMBSMSChat>);
            }
            else
            {
                return;
            }

            var _device = new SELLEVEXDevice();
            List<UniversalFileBase> files = new List<UniversalFileBase>();
            // Counts message units for the size argument: a message with no attachments adds 1,
            // and one with 3 attachments adds 3.
            int count = 0;
            foreach (var item in mDataList)
            {
                _device.SmsChat.Add(item);
                foreach (var chat in item)
                {
                    foreach (var message in chat.SmsMessage)
                    {
                        if (message.Attachment.Count == 0)
                        {
                            count++;
                        }
                        else
                        {
                            count += message.Attachment.Count;
                        }
                        foreach (var attactment in message.Attachment)
                        {
                            // Attachments whose path does not exist are left out of the file
                            // upload with no record, though their message still goes into the chat
                            // data.
                            if ((attactment.APath).IsExistsFile())
                            {
                                UniversalFileBase file = new UniversalSystemFile();
                                file.Path = attactment.APath;
                                file.Size = (new FileInfo(attactment.APath)).Length;
                                // Each attachment lands in a fixed cache folder under a name taken
                                // from its APartId.
                                file.RelativePath = Path.Combine(@"Android\data\com.calrivio.phonetrans\cache\Message\Attachments", attactment.APartId.ToString());
                                files.Add(file);
                            }
                        }
                    }
                }
            }
            Trace.TraceInformation(string.Format("import message(chat) to android count: {0}; attachment count: {1}", _device.SmsChat.Count, files.Count));
            _uploadInfoProcess = files.Count == 0 ? 1 : 0.2;
            HttpRestore s = new HttpRestore(_deviceIp, _merge);          
            // Runs synchronously, so the chat data is sent only after all attachment uploads end;
            // an empty list returns at once.
            UploadAttachment(_deviceIp, _merge, files);
            if (!IsSkip)
            {
                var buffer = _device.ToByteArray();
                s.UploadProgressEvent += Restore_UploadProgressEvent;
                var res = s.UploadInfo("", MenuItemCategory.SMS, new MemoryStream(buffer), _pathInDevice, count * 3000);
                s.UploadProgressEvent -= Restore_UploadProgressEvent;
                if (res)
                {
                    // Adds the number of chats, not messages. Attachment successes stay on the
                    // inner ImportFile and are not added here.
                    this.SuccessCount += _device.SmsChat.Count;
                }
                if (!res)
                {
                    mDataList.ForEach(p =>
                    {
                        p.ToList().ForEach(q =>
                        {
                            ResultDataManager.Instance.Record(TransmissionType.DATA_BACKUP_TO_DEVICE, EnumTransferResult.FAIL, q.CName);
                        });
                    });
                }
            }
        }

        private void Restore_UploadProgressEvent(string arg1, double arg2)
        {
            // Maps the chat upload's percent onto the tail of the scale. With weight 0.2 and arg2
            // of 50, the result is (1 - 0.2 + 0.5 times 0.2) times 100 = 90. With weight 1, arg2
            // passes unchanged.
            double res = (1 - _uploadInfoProcess + arg2 / 100 * _uploadInfoProcess) * 100;
            OnTransferProgressEvent("", res);
        }

        private void UploadAttachment(string deivceIP, bool _merge, List<UniversalFileBase> list)
        {
            ImportFile importFileManager = new ImportFile();
            importFileManager.TransferProgressEvent += ImportFile_TransferProgressEvent;
            importFileManager.StartImport(deivceIP, _merge, list);
            importFileManager.TransferProgressEvent -= ImportFile_TransferProgressEvent;
        }

        private void ImportFile_TransferProgressEvent(string fileName, double progress)
        {
            // Scales attachment progress onto the head of the scale: 50 percent of attachments
            // becomes 50 times 0.8 = 40.
            OnTransferProgressEvent(fileName, progress * (1 - _uploadInfoProcess));
        }
    }
}
