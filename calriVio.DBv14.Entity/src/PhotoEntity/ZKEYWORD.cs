/*
 * Holds one keyword row. Title, UUID and shortcut are plain strings, and nothing here rejects
 * duplicate titles or empty values.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZKEYWORD
	{
		public long Z_PK
		{
			get;
			set;
		}

		public long? Z_ENT
		{
			get;
			set;
		}

		public long? Z_OPT
		{
			get;
			set;
		}

		public string ZTITLE
		{
			get;
			set;
		}

		public string ZUUID
		{
			get;
			set;
		}

		public string ZSHORTCUT
		{
			get;
			set;
		}
	}
}
