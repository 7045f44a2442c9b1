/*
 * Holds one attachment of a note: row ids tying it to the note and its preview, file name and
 * size, type, backup paths, media sizes and times, a property dictionary and two NoteEncryptoModel
 * slots. Preview data appears in three places, PreviewRowList, PreviewBackupPathList and the
 * public previewImages field, and each is kept separately.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class NoteAttachment : DataBaseModel
	{

		private int _rowID;

		private int _noteID;

		private int _previewId;

		private double _modifyDate;

		private string _fileName;

		private string _identiferName;

		private string _backUpFilePath = "";

		private NoteAttachmentType _attachmentMenu;

		private long _fileSize;

		private List<int> previewRowList = new List<int>();

		private List<string> previewBackupPathList = new List<string>();

		/// <summary>
		/// A public field, not a property; binary serialization under [Serializable] stores it, but
		/// reflection that looks only at properties will not find it.
		/// </summary>
		public List<PreviewImages> previewImages = new List<PreviewImages>();

		private bool _isSelected = true;

		/// <summary>
		/// Hides DataBaseModel.IsSelected with its own storage, which starts true. Through a
		/// DataBaseModel reference the inherited flag, false by default, is read instead, so the
		/// same object can report true here and false there.
		/// </summary>
		public new bool IsSelected
		{
			get
			{
				return this._isSelected;
			}
			set
			{
				this._isSelected = value;
			}
		}

		public string DBPath { get; set; } = "";

		public int RowID
		{
			get
			{
				return this._rowID;
			}
			set
			{
				this._rowID = value;
			}
		}

		public string MediaGuid { get; set; }

		public string UTI { get; set; } = "";

		public int NoteID
		{
			get
			{
				return this._noteID;
			}
			set
			{
				this._noteID = value;
			}
		}

		public int PreviewId
		{
			get
			{
				return this._previewId;
			}
			set
			{
				this._previewId = value;
			}
		}

		public double ModifyDate
		{
			get
			{
				return this._modifyDate;
			}
			set
			{
				this._modifyDate = value;
			}
		}

		public string FileName
		{
			get
			{
				return this._fileName;
			}
			set
			{
				this._fileName = value;
			}
		}

		public string Identifer
		{
			get
			{
				return this._identiferName;
			}
			set
			{
				this._identiferName = value;
			}
		}

		public NoteAttachmentType AttachmentType
		{
			get
			{
				return this._attachmentMenu;
			}
			set
			{
				this._attachmentMenu = value;
			}
		}

		public long FileSize
		{
			get
			{
				return this._fileSize;
			}
			set
			{
				this._fileSize = value;
			}
		}

		public string BackUpFilePath
		{
			get
			{
				return this._backUpFilePath;
			}
			set
			{
				this._backUpFilePath = value;
			}
		}

		public List<int> PreviewRowList
		{
			get
			{
				return this.previewRowList;
			}
			set
			{
				this.previewRowList = value;
			}
		}

		public Dictionary<string, object> AttachProptiesDict { get; set; } = new Dictionary<string, object>();

		public List<string> PreviewBackupPathList
		{
			get
			{
				return this.previewBackupPathList;
			}
			set
			{
				this.previewBackupPathList = value;
			}
		}

		/// <summary>
		/// AttachEncryptoModel and MediaEncryptoModel are separate slots, both null until assigned
		/// and set independently.
		/// </summary>
		public NoteEncryptoModel AttachEncryptoModel { get; set; }

		public NoteEncryptoModel MediaEncryptoModel { get; set; }

		public bool IsLocked { get; set; }

		public double Width { get; set; }

		public double Height { get; set; }

		public double Duration { get; set; }

		public double CreationDate { get; set; }

		public double PreviewDate { get; set; }

		public byte[] TableMergableDatas { get; set; }
	}
}
