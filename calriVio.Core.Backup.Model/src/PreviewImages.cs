/*
 * Links an attachment id to the id of the image to show and to a list of preview row numbers,
 * which starts empty; it also inherits the DataBaseModel flags.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class PreviewImages : DataBaseModel
	{

		private int _attachmentID;

		private int _showImageId;

		private List<int> previewRowList = new List<int>();

		public int AttachmentID
		{
			get
			{
				return this._attachmentID;
			}
			set
			{
				this._attachmentID = value;
			}
		}

		public int ShowImageId
		{
			get
			{
				return this._showImageId;
			}
			set
			{
				this._showImageId = value;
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
	}
}
