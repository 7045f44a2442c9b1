/*
 * Holds the persistent id and text fields of one artwork entry. The id is set only through the
 * constructor and copied there, so later changes to the caller's array do not reach it; the text
 * fields start empty.
 */
namespace calriVio.Core.iTunes.Entity
{
	public class Artwork
	{
		private byte[] _persistentid;

		private string _title = "";

		private string _artist = "";

		private string _apptitle = "";

		public Artwork()
		{
			this._persistentid = null;
		}

		public Artwork(byte[] id)
		{
			if (id != null)
			{
				// A null id leaves _persistentid null, just as the parameterless constructor does.
				this._persistentid = new byte[id.Length];
				System.Array.Copy(id, 0, this._persistentid, 0, id.Length);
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

		public string Artist
		{
			get
			{
				return this._artist;
			}
			set
			{
				this._artist = value;
			}
		}

		public string Apptitle
		{
			get
			{
				return this._apptitle;
			}
			set
			{
				this._apptitle = value;
			}
		}

		public byte[] Persistentid
		{
			// Returns the stored array itself, not a copy, so a caller can change its bytes.
			get
			{
				return this._persistentid;
			}
		}
	}
}
