/*
 * Three plain classes form a tree of phone notes: a folder holds child folders and notes, a note
 * holds its row, data and attachments, and an attachment holds its own, media and preview rows.
 */
using calriVio.DB.iOSModel.NoteModel;
using System.Collections.Generic;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Note
{
    class ICFolderModel
    {
        public ZICCLOUDSYNCINGOBJECTModel Folder { get; set; }

        /// <summary>
        /// Starts empty, so children can be added without a null check.
        /// </summary>
        public List<ICFolderModel> FolderList { get; set; } = new List<ICFolderModel>();

        public List<ICNoteModel> NoteList { get; set; } = new List<ICNoteModel>();
    }

    class ICNoteModel
    {
        public ZICCLOUDSYNCINGOBJECTModel Note { get; set; }

        public ZICNOTEDATAModel NoteData { get; set; }

        public List<ICATTACHModel> Attach { get; set; } = new List<ICATTACHModel>();        
    }

    public class ICATTACHModel
    {
        public ZICCLOUDSYNCINGOBJECTModel Attach { get; set; }

        public ZICCLOUDSYNCINGOBJECTModel ICMedia { get; set; }

        /// <summary>
        /// Starts empty, so an attachment with no previews has an empty list, not null.
        /// </summary>
        public List<ZICCLOUDSYNCINGOBJECTModel> ICPreViews { get; set; } = new List<ZICCLOUDSYNCINGOBJECTModel>();
    }
}
