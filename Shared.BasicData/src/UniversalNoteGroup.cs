/*
 * Notes folder tree in which a group holds notes and nested groups; its Clone override copies the
 * whole tree into new objects.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalNoteGroup: UniversalBase
    {
        public UniversalNoteGroup()
        {
            // Gives each instance a fresh 32-digit hex name. Clone does not copy it, so every
            // cloned group gets its own name.
            this.SignleBackupFolderName = Guid.NewGuid().ToString("N");
        }

        public string ID;

        public string Title { get; set; }

        /// <summary>
        /// Get-only lists created with the group; Clone fills the target's lists by adding to them.
        /// </summary>
        public List<UniversalNote> Notes { get; } = new List<UniversalNote>();

        public List<UniversalNoteGroup> NoteGroups { get; } = new List<UniversalNoteGroup>();

        public string SignleBackupFolderName { get; }

        public override void Clone<TNew>(TNew tNew)
        {
            base.Clone<TNew>(tNew);
            var target = tNew as UniversalNoteGroup;
            if (target == null)
            {
                return;
            }

            target.ID = this.ID;
            target.Title = this.Title;

            // Each note and subgroup is cloned into a new object, and each subgroup's own Clone
            // recurses further, so the copy shares no lists with the source.
            this.Notes.ForEach(p => { 
            
                UniversalNote copy = new UniversalNote();
                p.Clone<UniversalNote>(copy);
                target.Notes.Add(copy);
            });
            this.NoteGroups.ForEach(p => {

                UniversalNoteGroup copy = new UniversalNoteGroup();
                p.Clone<UniversalNoteGroup>(copy);
                target.NoteGroups.Add(copy);
            });
        }
    }
}
