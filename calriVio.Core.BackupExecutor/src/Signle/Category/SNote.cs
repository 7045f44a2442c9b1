/*
 * Backs up note groups by copying attachments into one subfolder per group under names passed
 * through EncryptString, switching each attachment's Path to its copy, and then serializing the
 * group list. Query reads the list back. It points every attachment at the file of the same name
 * in the group folder, and does the same for the matching entry in the note's NoteModel. When
 * attachments exist, copying them fills 85 percent of the progress bar.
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
    class SNote : Base
    {
        const string _domainName = "calriVio.Note";
        const string _domainFolderName = "calriVio.Note.Attachment";


        /// <summary>
        /// Set only when some attachment exists; otherwise it keeps its earlier value, 0 on a new
        /// instance, and the report made before serializing is 100 times that value.
        /// </summary>
        double _attachmentProportion;
        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            bool success = false;
            string modelSavePath = Path.Combine(saveFolder, GetFolderName(_domainName));

            List<UniversalNoteGroup> notes = new List<UniversalNoteGroup>();
            foreach (var item in this.Data)
            {
                if (item is UniversalNoteGroup)
                {
                    notes.Add(item as UniversalNoteGroup);
                }
            }
            // Sizes are summed before copying so each copy callback can report a fraction of the
            // whole.
            if (notes.Sum(p => p.Notes.Sum(q => q.Attachments.Count)) > 0)
            {
                _attachmentProportion = 0.85;
                _compressProportion = 0.05;
                notes.ForEach((p) =>
                {
                    p.Notes.ForEach((q) =>
                    {
                        q.Attachments.ForEach((r) =>{
                            TotalSize += r.Size;});
                    });
                });
                notes?.ForEach((p) => { this.BackupAttachment(p, saveFolder); });
            }
            // A skipped backup writes no note list, even after some attachments were copied.
            if (!base.IsSkip && notes.Count > 0)
            {
                this.TriggerProgress(100 * _attachmentProportion);
                success = this.SerializeModel(notes, modelSavePath);
            }
            else
            {
                this.TriggerProgress(0);
            }
            return success;
        }
        void BackupAttachment(UniversalNoteGroup group, string saveFolder)
        {
            saveFolder = Path.Combine(saveFolder, GetFolderName(_domainFolderName));
            Directory.CreateDirectory(saveFolder);
            foreach (var note in group.Notes)
            {
                if (note.Attachments.Count == 0)
                {
                    continue;
                }
                foreach (var attachment in note.Attachments)
                {
                    base.CheckThread();
                    if (IsSkip)
                    {
                        break;
                    }
                    string savePath = Path.Combine(saveFolder, group.SignleBackupFolderName);
                    Directory.CreateDirectory(savePath);
                    // A null FileName becomes an empty name here, while the numbered retries below
                    // format it as it is, giving (1), (2) and so on.
                    string targetPath = Path.Combine(savePath, (attachment.FileName ?? "").EncryptString() + _suffix);
                    int i = 0;
                    // If the name built from a.jpg already exists, a.jpg(1), then a.jpg(2) and so
                    // on are tried, each passed through EncryptString before _suffix is added.
                    while (File.Exists(targetPath))
                    {
                        targetPath = Path.Combine(savePath, string.Format("{0}({1})", attachment.FileName, ++i).EncryptString() + _suffix);
                    }

                    // Progress is the copied fraction scaled by the attachment share: 50 of 200
                    // bytes with 0.85 gives 21.25.
                    FileTool.CopyFile(attachment.Path, targetPath, (t, c, p) =>
                    {
                        CopyedSize += c;
                        OnProgress(CopyedSize / TotalSize * 100 * _attachmentProportion);
                    });
                    // Path moves to the copy only if the copy exists, so the reload match in
                    // QueryAttachment applies only to copied files.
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
            List<UniversalNoteGroup> notes = null;
            string path = Path.Combine(backupPath, GetFolderName(_domainName) + _suffix);
            notes = this.DeserializationModel<List<UniversalNoteGroup>>(path);
            // QueryAttachment returns at once on null, so it may run before the null check.
            this.QueryAttachment(notes, backupPath, cancellation);
            if (notes == null)
            {
                return null;
            }
            return notes.OfType<object>().ToList();
        }
        void QueryAttachment(List<UniversalNoteGroup> groups, string saveFolder, CancellationTokenSource cancellation)
        {
            if (groups == null)
            {
                return;
            }
            saveFolder = Path.Combine(saveFolder, GetFolderName(_domainFolderName));
            foreach (var group in groups)
            {
                // Cancellation ends the walk: return between groups, break inside notes and
                // attachments.
                if (cancellation.IsCancellationRequested)
                {
                    return;
                }
                foreach (var note in group.Notes)
                {
                    if (cancellation.IsCancellationRequested)
                    {
                        break;
                    }
                    if (note.Attachments.Count == 0)
                    {
                        continue;
                    }
                    string savePath = Path.Combine(saveFolder, group.SignleBackupFolderName);
                    if (!Directory.Exists(savePath))
                    {
                        // Only the first ten characters of the title are logged; a null title logs
                        // as empty.
                        Trace.TraceError("<" + group.Title?.Substring(0, Math.Min(10, group.Title.Length)) + ">'s attachment is not exists");
                        continue;
                    }
                    var files = Directory.GetFiles(savePath);
                    foreach (var att in note.Attachments)
                    {
                        if (cancellation.IsCancellationRequested)
                        {
                            break;
                        }
                        // Matching is by file name alone, so a backup folder moved elsewhere still
                        // resolves.
                        string file = files.FirstOrDefault(p => Path.GetFileName(att.Path) == Path.GetFileName(p));
                        if (!file.IsNullOrEmpty())
                        {
                            var inote = note.RiginalDataSerialized as NoteModel;
                            // The NoteModel attachment with the same identifier is repointed too,
                            // so both views of the note refer to the restored file; if nothing
                            // matches, only att.Path changes.
                            var ip = inote.AttachmentList.FirstOrDefault(p => p.Identifer == att.Guid);
                            att.Path = file;
                            if (ip != null)
                            {
                                ip.BackUpFilePath = file;
                            }
                        }
                    }
                }
            }
        }
    }
}
