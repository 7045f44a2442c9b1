/*
 * Mutable entity for one playlist from the binary library file. It holds a name, flags, ids, smart
 * playlist byte blocks, an optional HohmPodcast and the keys of its member items. Properties store
 * values without validation; string fields start empty and array fields start null. AddItem
 * appends to Items, which starts as an empty list, so adding works without setup.
 */
using System.Collections.Generic;
using calriVio.Core.iTunes.LibraryAnalyze;
namespace calriVio.Core.iTunes.Entity
{
	public class Playlist
	{
		private string _name = "";

		private bool _master;

		private int _playlistid;

		/// <summary>
		/// Holds a string form of a persistent id, next to Ppid's raw bytes; Util.pidToString would
		/// render bytes 0A FF as "0AFF".
		/// </summary>
		private string _playlistpersistentid = "";

		private int _distinguishedkind;

		private string _music = "";

		private bool _tvshows;

		private bool _visible;

		private bool _allitems;

		/// <summary>
		/// Null until set; the byte block is kept exactly as given.
		/// </summary>
		private byte[] _smartinfo;

		private byte[] _smartcriteria;

		private HohmPodcast _hohmpodcast;

		private byte[] ppid;

		/// <summary>
		/// Keys keep their insertion order, and duplicates are allowed.
		/// </summary>
		private System.Collections.Generic.List<int> items = new System.Collections.Generic.List<int>();

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public bool Master
		{
			get
			{
				return this._master;
			}
			set
			{
				this._master = value;
			}
		}

		public int Playlistid
		{
			get
			{
				return this._playlistid;
			}
			set
			{
				this._playlistid = value;
			}
		}

		public string Playlistpersistentid
		{
			get
			{
				return this._playlistpersistentid;
			}
			set
			{
				this._playlistpersistentid = value;
			}
		}

		public int Distinguishedkind
		{
			get
			{
				return this._distinguishedkind;
			}
			set
			{
				this._distinguishedkind = value;
			}
		}

		public string Music
		{
			get
			{
				return this._music;
			}
			set
			{
				this._music = value;
			}
		}

		public bool Tvshows
		{
			get
			{
				return this._tvshows;
			}
			set
			{
				this._tvshows = value;
			}
		}

		public bool Visible
		{
			get
			{
				return this._visible;
			}
			set
			{
				this._visible = value;
			}
		}

		public bool Allitems
		{
			get
			{
				return this._allitems;
			}
			set
			{
				this._allitems = value;
			}
		}

		public byte[] Smartinfo
		{
			get
			{
				return this._smartinfo;
			}
			set
			{
				this._smartinfo = value;
			}
		}

		public byte[] Smartcriteria
		{
			get
			{
				return this._smartcriteria;
			}
			set
			{
				this._smartcriteria = value;
			}
		}

        public HohmPodcast Hohmpodcast
		{
			get
			{
				return this._hohmpodcast;
			}
			set
			{
                this._hohmpodcast = value;
			}
		}

		public byte[] Ppid
		{
			get
			{
				return this.ppid;
			}
			set
			{
				this.ppid = value;
			}
		}

		public System.Collections.Generic.List<int> Items
		{
			get
			{
				return this.items;
			}
			set
			{
				// Replaces the whole list; setting null makes a later AddItem throw.
				this.items = value;
			}
		}

		public void AddItem(int key)
		{
			// Appends without checking for duplicates, so adding key 3 twice stores it twice.
			this.items.Add(key);
		}
	}
}
