/*
 * Backs up messages by copying attachment files into one subfolder per message, switching each
 * attachment's Path to its copy, and then serializing the message list. Query reverses this: it
 * reads the list and points each attachment at the file of the same name in that message's
 * subfolder. When attachments exist, copying them fills 85 percent of the progress bar, and
 * progress is set to 85 once copying ends.
 */
using calriVio.Core.Backup.Model;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace calriVio.Core.BackupExecutor.Signle.Category
{
    class SMessage : Base
    {
        const string _domainName = "calriVio.Message";
        const string _domainFolderName = "calriVio.Message.Attachment";

        /// <summary>
        /// The share of the progress bar given to attachment copying. It is set only when some
        /// attachment exists, so otherwise it keeps its earlier value, which is 0 on a new
        /// instance.
        /// </summary>
        double _attachmentProportion;
        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            bool success = false;
            string modelSavePath = Path.Combine(saveFolder, GetFolderName(_domainName));
            List<UniversalMessage> messages = new List<UniversalMessage>();
            foreach (var item in this.Data)
            {
                if (item is UniversalMessage)
                {
                    messages.Add(item as UniversalMessage);
                }
            }
            // TotalSize is summed over every attachment before any copy starts, so each copy
            // callback can report a fraction of the whole.
            if (messages.Sum(p => p.Chat.Sum(q => q.attachments.Count)) > 0)
            {
                _attachmentProportion = 0.85;
                _compressProportion = 0.05;
                messages.ForEach((p) =>
                {
                    p.Chat.ForEach((q) =>
                    {
                        q.attachments.ForEach((r) =>{
                            TotalSize += r.Size;});
                    });
                });
                messages?.ForEach((p) => { this.BackupAttachment(p, saveFolder); });
            }
            // A skipped backup writes no message list, even if some attachments were already
            // copied.
            if (!IsSkip && messages.Count > 0)
            {
                // With attachments, this sets progress to 85 before serializing.
                this.TriggerProgress(100 * _attachmentProportion);
                success = this.SerializeModel(messages, modelSavePath);
            }
            else
            {
                this.TriggerProgress(0);
            }
            return success;
        }
        void BackupAttachment(UniversalMessage sms, string saveFolder)
        {
            saveFolder = Path.Combine(saveFolder, GetFolderName(_domainFolderName));
            Directory.CreateDirectory(saveFolder);
            foreach (var chat in sms.Chat)
            {
                if (chat.attachments.Count == 0)
                {
                    continue;
                }
                foreach (var attachment in chat.attachments)
                {
                    this.CheckThread();
                    // The break only leaves this chat; each later chat hits the same check at its
                    // first attachment, so no more files are copied.
                    if (IsSkip)
                    {
                        break;
                    }
                    // All attachments of one message share the folder named by
                    // SignleBackupFolderName, which QueryAttachment looks up again on reload.
                    string savePath = Path.Combine(saveFolder, sms.SignleBackupFolderName);
                    Directory.CreateDirectory(savePath);
                    string targetPath = FileTool.GetAvailableFilePath(Path.Combine(savePath, attachment.FileName.GetFileNameWithoutExtension() + _suffix));
                    // Progress is the copied fraction scaled by the attachment share: 40 of 100
                    // bytes with 0.85 gives 34.
                    FileTool.CopyFile(attachment.Path, targetPath, (t, c, p) =>
                    {
                        this.CopyedSize += c;
                        OnProgress(CopyedSize / TotalSize * 100 * _attachmentProportion);
                    });
                    // Path is switched only when the copy exists, so an attachment whose copy is
                    // absent keeps its source path in the saved model.
                    if (File.Exists(targetPath))
                    {
                        attachment.Path = targetPath;
                    }
                }
            }
        }
        public override void OnCurretnThreadSkiped(Utilities.ThreadOperation.ThreadHandle handle)
        {

        }

        public override void OnThreadPaused()
        {

        }

        public override List<object> Query(MenuItemCategory category, string backupPath, CancellationTokenSource cancellation)
        {
            string path = Path.Combine(backupPath, GetFolderName(_domainName) + _suffix);
            List<UniversalMessage> messages = this.DeserializationModel<List<UniversalMessage>>(path);
            // QueryAttachment returns at once on a null list, so it may run before the null check.
            this.QueryAttachment(messages, backupPath, cancellation);
            if (messages == null)
            {
                return null;
            }
            return messages.OfType<object>().ToList();
        }

        void QueryAttachment(List<UniversalMessage> smss, string saveFolder, CancellationTokenSource cancellation)
        {
            if (smss == null)
            {
                return;
            }
            saveFolder = Path.Combine(saveFolder, GetFolderName(_domainFolderName));
            foreach (var sms in smss)
            {
                // Cancellation stops the whole walk: return at message level, break at chat and
                // attachment level.
                if (cancellation.IsCancellationRequested)
                {
                    return;
                }
                foreach (var chat in sms.Chat)
                {
                    if (cancellation.IsCancellationRequested)
                    {
                        break;
                    }
                    if (chat.attachments.Count == 0)
                    {
                        continue;
                    }
                    string savePath = Path.Combine(saveFolder, sms.SignleBackupFolderName);
                    // A missing message folder is logged, and only that chat is skipped.
                    if (!Directory.Exists(savePath))
                    {
                        Trace.TraceError("<" + sms.Title + ">'s attachment is not exists");
                        continue;
                    }
                    var files = Directory.GetFiles(savePath);
                    foreach (var att in chat.attachments)
                    {
                        if (cancellation.IsCancellationRequested)
                        {
                            break;
                        }
                        // Attachments are matched by file name alone, so a backup folder that has
                        // moved still resolves; unmatched attachments keep their saved Path.
                        string file = files.FirstOrDefault(p => Path.GetFileName(att.Path) == Path.GetFileName(p));
                        if (!file.IsNullOrEmpty())
                        {
                            att.Path = file;
                        }
                    }
                }
            }
        }
    }
}
