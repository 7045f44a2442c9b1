/*
 * Describes one message attachment: ids tying it to a message row, timing values, type names, raw
 * byte payloads and a list of AttachDetailModel entries for the files behind it. Every property
 * reads and writes its own field with no checks, so pairs such as CreateDate and CreateDateText
 * stay in step only if whoever fills the model sets both.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	/// <summary>
	/// Unlike most records here it does not derive from DataBaseModel, so it keeps its own
	/// IsSelected and has no DataType, deletion flag or EncryptionPath.
	/// </summary>
	[Serializable]
	public class AttachmentModel
	{

		private int _msgID;

		private int _rowID;

		private string _attGUID = "";

		private long _createDate;

		private string _createDateText = "";

		private long _startDate;

		private string _fileName;

		private string _utiName;

		private string _mimeType;

		private int _transferState;

		/// <summary>
		/// Starts at 1 rather than the int default of 0, so code that treats nonzero as true sees a
		/// new instance as outgoing until the value is overwritten.
		/// </summary>
		private int _isOutgoing = 1;

		private string _transferName = "";

		private byte[] _attaData;

		private byte[] _userInfo;

		/// <summary>
		/// Created empty so callers can Add without a null check; assigning null through
		/// AttachDetailList removes that guarantee.
		/// </summary>
		private List<AttachDetailModel> _attachDetailList = new List<AttachDetailModel>();

        /// <summary>
        /// New attachments start selected; binary deserialization restores the stored value
        /// instead, because field initializers run only in constructors.
        /// </summary>
        private bool _isSelected = true;

		public int MsgID
		{
			get
			{
				return this._msgID;
			}
			set
			{
				this._msgID = value;
			}
		}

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

		public string AttGUID
		{
			get
			{
				return this._attGUID;
			}
			set
			{
				this._attGUID = value;
			}
		}

		public long CreateDate
		{
			get
			{
				return this._createDate;
			}
			set
			{
				this._createDate = value;
			}
		}

		public string CreateDateText
		{
			get
			{
				return this._createDateText;
			}
			set
			{
				this._createDateText = value;
			}
		}

		public long StartDate
		{
			get
			{
				return this._startDate;
			}
			set
			{
				this._startDate = value;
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

		public string UtiName
		{
			get
			{
				return this._utiName;
			}
			set
			{
				this._utiName = value;
			}
		}

		public string MimeType
		{
			get
			{
				return this._mimeType;
			}
			set
			{
				this._mimeType = value;
			}
		}

		public int TransferState
		{
			get
			{
				return this._transferState;
			}
			set
			{
				this._transferState = value;
			}
		}

		public int IsOutgoing
		{
			get
			{
				return this._isOutgoing;
			}
			set
			{
				this._isOutgoing = value;
			}
		}

		public string TransferName
		{
			get
			{
				return this._transferName;
			}
			set
			{
				this._transferName = value;
			}
		}

		public byte[] AttaData
		{
			get
			{
				return this._attaData;
			}
			set
			{
				this._attaData = value;
			}
		}

		public byte[] UserInfo
		{
			get
			{
				return this._userInfo;
			}
			set
			{
				this._userInfo = value;
			}
		}

		public string AttaUrl { get; set; }

		public List<AttachDetailModel> AttachDetailList
		{
			get
			{
				return this._attachDetailList;
			}
			set
			{
				this._attachDetailList = value;
			}
		}

		public bool IsSelected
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

		public long FileSize { get; set; }
	}
}
