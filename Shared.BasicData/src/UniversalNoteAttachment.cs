/*
 * Note attachment record and its preview images. Both are file records whose Clone overrides chain
 * through UniversalFileBase.Clone before copying their own fields. An attachment owns a list of
 * previews, and Clone copies them one by one.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalNoteAttachment : UniversalFileBase
    {
        public double ModifyDate { get; set; }
        public long CreationDate { get; set; }
        public long FileSize { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public string Guid { get; set; }

        public string MediaGuid { get; set; }

        public byte[] TableMergableDatas { get; set; }

        public object Attach { get; set; }

        /// <summary>
        /// Has no initializer, unlike the note's lists, so it is null until assigned.
        /// </summary>
        public List<UniversalNotePreviewAttachData> notePreviewAttachs { get; set; }

        public string UTI { get; set; }

        /// <summary>
        /// Scalar fields are copied directly. TableMergableDatas and Attach are references, so the
        /// source and the copy share the same array and object.
        /// </summary>
        public override void Clone<TNew>(TNew tNew)
        {
            base.Clone<TNew>(tNew);
            var target = tNew as UniversalNoteAttachment;
            if (target == null)
            {
                return;
            }

            target.ModifyDate = this.ModifyDate;
            target.CreationDate = this.CreationDate;
            target.FileSize = this.FileSize;
            target.Width = this.Width;
            target.Height = this.Height;
            target.Guid = this.Guid;
            target.MediaGuid = this.MediaGuid;
            target.TableMergableDatas = this.TableMergableDatas;
            target.Attach = this.Attach;
            target.UTI = this.UTI;
            // A null preview list leaves the target's list untouched, which on a fresh object is
            // null. A non-null list, even an empty one, gives the target a new list holding a
            // clone of each preview.
            if (this.notePreviewAttachs!=null)
            {
                target.notePreviewAttachs = new List<UniversalNotePreviewAttachData>();
                foreach (var item in this.notePreviewAttachs)
                {
                    UniversalNotePreviewAttachData tRet =new UniversalNotePreviewAttachData();
                    item.Clone<UniversalNotePreviewAttachData>(tRet);
                    target.notePreviewAttachs.Add(tRet);
                }
            }

        }
    }
    /// <summary>
    /// One preview image of an attachment; its Width and Height are long here, while the
    /// attachment's are double.
    /// </summary>
    [Serializable]
    public class UniversalNotePreviewAttachData : UniversalFileBase
    {
        public string Guid { get; set; }
        public long Width { get; set; }
        public long Height { get; set; }

        public override void Clone<TNew>(TNew tNew)
        {
            base.Clone<TNew>(tNew);
            var target = tNew as UniversalNotePreviewAttachData;
            if (target == null)
            {
                return;
            }

            target.Guid = this.Guid;
            target.Width = this.Width;
            target.Height = this.Height;
        }
    }
}
