/*
 * Backs up the attachments of every SMS conversation into one fixed attachments folder under the
 * backup path, then writes the conversations to the SMS list file. StartConvert walks chats,
 * messages and attachments, takes one of the base class's download slots per attachment and hands
 * each download to FunctionInvoke.InvokeByThread; the completion callback frees the slot and
 * counts the download. Each download rewrites the attachment's APath to a slash-separated path
 * relative to the backup folder, so the saved list points at the local copies. When there are no
 * attachments at all, the device record is saved unchanged and nothing is downloaded.
 */
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Internet.NetworkToolkit;
using calriVio.Utilities.ThreadInvoke;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    /// <summary>
    /// 备份短信
    /// </summary>
    class ConvertSMS: IConvert
    {
        public ConvertSMS(SELLEVEXDevice selleVexDevice, string ip, string backupPath):base(selleVexDevice,ip,backupPath)
        {

        }
        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var sms = new SELLEVEXDevice();
            // The total counts attachments, not chats or messages; progress and the finish signal
            // in the base class compare completed downloads against this number.
            totalDownloadCount = _selleVexDevice.SmsChat.Sum(p => p.SmsMessage.Sum(p1 => p1.Attachment.Count));
            if (totalDownloadCount == 0)
            {
                SaveBak(_selleVexDevice, PhoneTrans.Enums.DeviceData.MenuItemCategory.Sms);
                return true;
            }
                
            foreach (var smsChat in _selleVexDevice.SmsChat)
            {
                if (IsSkip)
                    break;
                CheckThread();
                var newsms = smsChat;
                // Each chat is added to the record before its attachments download, so it appears
                // in the saved list whether or not they succeed.
                sms.SmsChat.Add(smsChat);
                foreach (var message in newsms.SmsMessage)
                {
                    foreach (var attachment in message.Attachment)
                    {
                        // Blocks until one of the six download slots is free; OnCompleted releases
                        // the slot.
                        SemaphoreWaitOne();
                        if (IsSkip)
                        {
                            StopWaitTaskFinished();
                            break;
                        }
                        CheckThread();
                        var msgId = Guid.NewGuid().ToString();
                        FunctionInvoke.InvokeByThread(() =>
                        {
                            var url = string.Format("http://{0}{1}", _ip, attachment.AUrl);
                            GetSavePath(attachment, out string filename, out string savePath);
                            DownloadFile(msgId, url, savePath);
                            // With backup path D:\Bak and file name 7, D:\Bak\X\7 becomes \X here,
                            // then /X/7 once the name is added back and the separators are
                            // flipped.
                            var path = savePath.Replace(_backupPath, "").Replace("\\" + filename, "");
                            attachment.APath = Path.Combine(path, filename).Replace("\\", "/");
                        }, callback: (bool r) =>
                        {
                            OnCompleted(msgId, r);

                        });
                    }
                }
            }
            WaitTaskFinished();
            SaveBak(sms, PhoneTrans.Enums.DeviceData.MenuItemCategory.Sms);
            return true;
        }

        private void GetSavePath(IMBSMSChat.Types.Message.Types.Attachment attachment, out string filename, out string savePath)
        {
            var dirPath = Path.Combine(_backupPath, "Card\\Android\\data\\com.calrivio.phonetrans\\cache\\Message\\Attachments");

            filename = attachment.APartId.ToString() ?? "";
            // Only the name is URL-decoded, before the containment check, so the check sees the
            // same path the file is written to.
            savePath = Path.Combine(dirPath, HttpUtility.UrlDecode(filename, Encoding.UTF8));
            CheckInsideFolder(dirPath, savePath);
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            return;
        }

        private static void CheckInsideFolder(string baseDir, string path)
        {
            var root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!full.Equals(root, StringComparison.OrdinalIgnoreCase) && !full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Path is outside the backup folder: " + path);
        }

        public override void OnCurretnThreadSkiped(Utilities.ThreadOperation.ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }
    }
}
