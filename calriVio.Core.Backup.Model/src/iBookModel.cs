/*
 * Holds one book or note-like item with text content, raw bytes, dates, lock state, encryption
 * values in a dictionary, file paths and thumbnail loading flags. All members are plain
 * auto-properties with no logic.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class iBookModel : DataBaseModel
	{

		public long RowId { get; set; }

		public string Author { get; set; }

		public string Title { get; set; }

		public int FolderZpk { get; set; } = -1;

		public string iBookSnippet { get; set; }

		public string Content { get; set; }

		public byte[] NoteData { get; set; }

		public string Zowner { get; set; }

		public double CreateDate { get; set; }

		public double ModifyDate { get; set; }

		public string ModifyDateText { get; set; }

		public string iBookCreateTime { get; set; }

		public string DataGuid { get; set; }

		public bool IsLocked { get; set; }

		public Dictionary<string, object> iBookEncryptInfo { get; set; } = new Dictionary<string, object>();

		public string Path { get; set; }

		public string BackupPath { get; set; }

		/// <summary>
		/// Starts true, while FolderZpk starts at -1; iBookEncryptInfo starts as an empty
		/// dictionary, so lookups need no null check.
		/// </summary>
		public bool IsFileExist { get; set; } = true;

		public bool isThumbLoaded { get; set; }

		public bool isLoadingThumb { get; set; }

		public object FormatType { get; set; }

		public long FileSize { get; set; }

		public string FileName { get; set; }
	}
}
