/*
 * Describes one file behind an attachment: its name and size, several path strings and an
 * AttachmentType tag. Properties pass straight through to fields, and every string starts as "",
 * so reads return null only if null was assigned.
 */
using System;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class AttachDetailModel
	{

        /// <summary>
        /// Starts selected, like AttachmentModel.IsSelected; the two flags are independent, so
        /// clearing one leaves the other as it was.
        /// </summary>
        private bool _isSelected = true;

		private bool _isPerviewImage;

		private string _fileName = "";

		private long _fileSize;

		private string _attachFilePath = "";

		private string _attCachePath = "";

		private string _attSavePath = "";

		/// <summary>
		/// Defaults to AttachmentType.File, so a detail whose type is never set reports File.
		/// </summary>
		private AttachmentType _attachmentMenu = AttachmentType.File;

		private string _backFileName = "";


		private string _encryptFilePath = "";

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

		public bool IsPerviewImage
		{
			get
			{
				return this._isPerviewImage;
			}
			set
			{
				this._isPerviewImage = value;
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

		public string AttachFilePath
		{
			get
			{
				return this._attachFilePath;
			}
			set
			{
				this._attachFilePath = value;
			}
		}

		public string AttCachePath
		{
			get
			{
				return this._attCachePath;
			}
			set
			{
				this._attCachePath = value;
			}
		}

		public string AttSavePath
		{
			get
			{
				return this._attSavePath;
			}
			set
			{
				this._attSavePath = value;
			}
		}

		public AttachmentType AttachmentMenu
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

		public string BackFileName
		{
			get
			{
				return this._backFileName;
			}
			set
			{
				this._backFileName = value;
			}
		}

		public string EncryptPath
		{
			get
			{
				return this._encryptFilePath;
			}
			set
			{
				this._encryptFilePath = value;
			}
		}
	}
}
