/*
 * Single note with its text, dates, lock flag and attachments; the Clone override copies every
 * field and deep-copies each attachment.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalNote : UniversalBase
    {
        public List<UniversalNoteAttachment> Attachments { get; } = new List<UniversalNoteAttachment>();

        public string Title { get; set; }

        public string Content { get; set; }

        public double ModifyDate { get; set; }

        public double CreateDate { get; set; }

        /// <summary>
        /// ModifyDate, ModifyDateTime and ModifyDateTxt are separate fields, and nothing here keeps
        /// them in step.
        /// </summary>
        public DateTime ModifyDateTime { get; set; }

        public bool IsLock { get; set; }
        
        public string ModifyDateTxt { get; set; }
        
        public byte[] ContentBytes { get; set; }
        
        public string Guid { get; set; }

        public string Snippet { get; set; }


        public double FolderModifyDate { get; set; }

        /// <summary>
        /// The base copy runs first, so a target that is not a UniversalNote receives only the
        /// UniversalBase fields.
        /// </summary>
        public override void Clone<TNew>(TNew tNew)
        {
            base.Clone<TNew>(tNew);
            var target = tNew as UniversalNote;
            if (target == null)
            {
                return;
            }

            target.Title = this.Title;
            target.Content = this.Content;
            target.ModifyDate = this.ModifyDate;
            target.CreateDate = this.CreateDate;
            target.ModifyDateTime = this.ModifyDateTime;
            target.IsLock = this.IsLock;
            target.ModifyDateTxt = this.ModifyDateTxt;
            // Arrays are reference types, so the source and the copy share the same ContentBytes
            // buffer.
            target.ContentBytes = this.ContentBytes;
            target.Guid = this.Guid;
            target.Snippet = this.Snippet;
            target.FolderModifyDate = this.FolderModifyDate;
            // Each attachment is cloned into a new UniversalNoteAttachment and appended to the
            // target's list, so any entries the target already held stay in place.
            this.Attachments.ForEach(p => {

                UniversalNoteAttachment copy = new UniversalNoteAttachment();
                p.Clone<UniversalNoteAttachment>(copy);
                target.Attachments.Add(copy);
            });
        }
    }
}
