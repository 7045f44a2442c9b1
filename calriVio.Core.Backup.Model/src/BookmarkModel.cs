/*
 * Represents one bookmark or folder; folders form a tree through Parent, ChildrenKeys and
 * Children, all filled by the code that reads the bookmarks. Nothing here links these members, so
 * Children, ChildrenKeys and ChildrenCount agree only if the builder keeps them so.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{
	[Serializable]
	public class BookmarkModel : DataBaseModel
	{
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

		public int Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		public bool IsFolder
		{
			get
			{
				return this._isFolder;
			}
			set
			{
				this._isFolder = value;
			}
		}

		/// <summary>
		/// A stored number, not computed from Children or ChildrenKeys; a folder with three items
		/// in Children still reports 0 here if this was never set.
		/// </summary>
		public int ChildrenCount
		{
			get
			{
				return this._childrenCount;
			}
			set
			{
				this._childrenCount = value;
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

		public string Url
		{
			get
			{
				return this._url;
			}
			set
			{
				this._url = value;
			}
		}

		public int Position
		{
			get
			{
				return this._position;
			}
			set
			{
				this._position = value;
			}
		}

		public int Parent
		{
			get
			{
				return this._parent;
			}
			set
			{
				this._parent = value;
			}
		}

		public bool IsFavorate
		{
			get;
			set;
		}

		public List<string> ChildrenKeys
		{
			get
			{
				return this._childrenKeys;
			}
			set
			{
				this._childrenKeys = value;
			}
		}

		public List<BookmarkModel> Children
		{
			get
			{
				return this._children;
			}
			set
			{
				this._children = value;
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

		private int _rowId;

		private int _type;

		private bool _isFolder;

		private int _childrenCount;

		private string _title = "";

		private string _url = "";

		private int _position;

		/// <summary>
		/// Starts at -1 rather than 0, so a bookmark whose parent is never assigned cannot be
		/// mistaken for a child of a row with id 0.
		/// </summary>
		private int _parent = -1;

		private List<string> _childrenKeys = new List<string>();

		private List<BookmarkModel> _children = new List<BookmarkModel>();

		private string dataGuid;
	}
}
