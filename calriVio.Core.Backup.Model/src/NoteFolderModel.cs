/*
 * A folder of notes that can nest other folders; both lists start empty, and Z_Pk starts at -1,
 * matching the NoteModel.FolderZpk default.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class NoteFolderModel : DataBaseModel
	{

		public int Z_Pk { get; set; } = -1;

		public string Name { get; set; } = "";

		public string Guid { get; set; } = "";

		public List<NoteModel> NoteList { get; set; } = new List<NoteModel>();

		public List<NoteFolderModel> FolderList { get; set; } = new List<NoteFolderModel>();
	}
}
