/*
 * Holds one note: text in several forms, raw note bytes, dates as numbers and as text, its folder
 * key, lock state and encryption data, plus two lists of NoteAttachment. The lists start empty so
 * attachments can be added at once, and the numeric dates and their text forms are stored
 * separately, with nothing here converting one to the other.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class NoteModel : DataBaseModel
	{

		private int _rowId;

		private string _author = "";

		private string _title = "";

		private string _noteSnippet = "";

		private string _content = "";

		private byte[] _noteData;

		private string _zowner = "";

		private double _creatDate;

		private double _modifyDate;

		private string _modifyDateText = "";

		private string _noteCreateTime = "";

		private List<NoteAttachment> _attachmentList = new List<NoteAttachment>();

		private string dataGuid;

		/// <summary>
		/// A second NoteAttachment list apart from AttachmentList; adding an attachment to one does
		/// not add it to the other.
		/// </summary>
		private List<NoteAttachment> sourceAttBackupPathList = new List<NoteAttachment>();

		/// <summary>
		/// Starts at -1, so a note with no assigned folder key does not match a folder whose key is
		/// 0; NoteFolderModel.Z_Pk uses the same -1 default.
		/// </summary>
		public int FolderZpk { get; set; } = -1;

		public int RowId
		{
			get
			{
				return this._rowId;
			}
			set
			{
				this._rowId = value;
			}
		}

		public string Author
		{
			get
			{
				return this._author;
			}
			set
			{
				this._author = value;
			}
		}

		public string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		public string NoteSnippet
		{
			get
			{
				return this._noteSnippet;
			}
			set
			{
				this._noteSnippet = value;
			}
		}

		public string Content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}

		public byte[] NoteData
		{
			get
			{
				return this._noteData;
			}
			set
			{
				this._noteData = value;
			}
		}

		public string Zowner
		{
			get
			{
				return this._zowner;
			}
			set
			{
				this._zowner = value;
			}
		}

		public double CreatDate
		{
			get
			{
				return this._creatDate;
			}
			set
			{
				this._creatDate = value;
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

		public string ModifyDateText
		{
			get
			{
				return this._modifyDateText;
			}
			set
			{
				this._modifyDateText = value;
			}
		}

		public string NoteCreateTime
		{
			get
			{
				return this._noteCreateTime;
			}
			set
			{
				this._noteCreateTime = value;
			}
		}

		public List<NoteAttachment> AttachmentList
		{
			get
			{
				return this._attachmentList;
			}
			set
			{
				this._attachmentList = value;
			}
		}

		public string DataGuid
		{
			get
			{
				return this.dataGuid;
			}
			set
			{
				this.dataGuid = value;
			}
		}

		public bool IsLocked { get; set; }

		public List<NoteAttachment> SourceAttBackupPathList
		{
			get
			{
				return this.sourceAttBackupPathList;
			}
			set
			{
				this.sourceAttBackupPathList = value;
			}
		}

		public double FolderModefyDate { get; set; }

		/// <summary>
		/// Null until assigned, unlike the lists, so code reading encryption data must check for
		/// null first; IsLocked is a separate flag and does not set it.
		/// </summary>
		public NoteEncryptoModel EncryptoModel { get; set; }
	}
}
