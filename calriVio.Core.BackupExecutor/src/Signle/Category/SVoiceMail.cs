/*
 * Backs up voicemails by copying each audio file into an attachment folder and then serializing
 * the list with Path pointing at the copies; Query loads the list and repoints each Path at the
 * matching file in that folder. Progress is split by proportion: the file copies fill up to
 * _attachmentProportion of the bar, and _compressProportion is set for the serializing step.
 * BackupAttachment must run before SerializeModel so that the saved paths are the copied ones.
 */
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;

namespace calriVio.Core.BackupExecutor.Signle.Category
{
    class SVoiceMail : Base
    {
        private const string _domainName = "calriVio.VoiceMail";
        private const string _domainFolderName = "calriVio.VoiceMail.Attachment";

        /// <summary>
        /// Share of the progress bar given to file copies, 0.8 during Backup; the copy callback
        /// scales its fraction by it.
        /// </summary>
        private double _attachmentProportion;

        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            bool result = false;
            var libraryBackupFolder = Path.Combine(saveFolder, GetFolderName(_domainName));

            var voiceMails = new List<UniversalVoiceMail>();
            foreach (var item in Data)
            {
                var im = item as UniversalVoiceMail;
                if (im != null)
                {
                    voiceMails.Add(im);
                }
            }
            if (voiceMails.Count > 0)
            {
                _attachmentProportion = 0.8;
                _compressProportion = 0.1;
                // Assigned rather than added to, so the percentage covers only these voicemails.
                TotalSize = voiceMails.Sum(p => p.Size);
                BackupAttachment(voiceMails, saveFolder);
                // After the copies, progress is set to 80 even if a skip stopped them early.
                TriggerProgress(_attachmentProportion * 100);
                result = SerializeModel(voiceMails, libraryBackupFolder);
            }
            else
            {
                TriggerProgress(0);
            }
            return result;
        }

        private void BackupAttachment(List<UniversalVoiceMail> voiceMails, string saveFolder)
        {
            saveFolder = Path.Combine(saveFolder, GetFolderName(_domainFolderName));

            Directory.CreateDirectory(saveFolder);

            foreach (var voiceMail in voiceMails)
            {
                CheckThread();
                if (IsSkip)
                {
                    break;
                }
                // The copy is named from the file name without its extension plus _suffix, and the
                // path is passed through GetAvailableFilePath before copying.
                var destination = Path.Combine(saveFolder, voiceMail.FileName.GetFileNameWithoutExtension() + _suffix);
                destination = FileTool.GetAvailableFilePath(destination);

                FileTool.CopyFile(voiceMail.Path, destination, (t, c, p) =>
                {
                    CopyedSize += c;
                    // c is the bytes in this chunk; with TotalSize 10 MB and 5 MB copied, the
                    // report is 5 / 10 * 100 * 0.8 = 40.
                    OnProgress((CopyedSize / TotalSize) * 100 * _attachmentProportion);
                }, null);
                // Path is repointed only when the destination exists after the copy, so a failed
                // copy keeps the source path.
                if (File.Exists(destination))
                {
                    voiceMail.Path = destination;
                }
            }
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }

        public override List<object> Query(MenuItemCategory category, string backupPath, CancellationTokenSource cancellation)
        {
            var libraryBackupFolder = Path.Combine(backupPath, GetFolderName(_domainName) + _suffix);
            var voiceMails = DeserializationModel<List<UniversalVoiceMail>>(libraryBackupFolder);
            QueryAttachment(voiceMails, backupPath, cancellation);
            return voiceMails == null ? null : voiceMails.OfType<object>().ToList();
        }

        private void QueryAttachment(List<UniversalVoiceMail> voiceMails, string saveFolder, CancellationTokenSource cancellation)
        {
            if (voiceMails == null)
            {
                return;
            }

            saveFolder = Path.Combine(saveFolder, GetFolderName(_domainFolderName));
            if (Directory.Exists(saveFolder))
            {
                var files = Directory.GetFiles(saveFolder);
                foreach (var vm in voiceMails)
                {
                    // Once cancelled, voicemails not yet reached keep their stored Path, and Query
                    // still returns the list.
                    if (cancellation.IsCancellationRequested)
                    {
                        break;
                    }
                    // Matches by file name only, so it works after the backup folder has been
                    // moved.
                    var path = files.FirstOrDefault(p => Path.GetFileName(vm.Path) == Path.GetFileName(p));
                    if (!path.IsNullOrEmpty())
                    {
                        vm.Path = path;
                    }
                }
            }
            else
            {
                // A missing attachment folder leaves every Path as stored; Query still returns the
                // list.
                Trace.TraceError("voicemail's attachment is not exists");
            }
        }
    }
}
