/*
 * Holds one face-group row for SqlSugar's name mapping. The associated person and the key face are
 * bare nullable numbers, so reading them as rows takes separate queries.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZDETECTEDFACEGROUP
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

		public long? ZPERSONBUILDERSTATE
		{
			get;
			set;
		}

		public long? ZUNNAMEDFACECOUNT
		{
			get;
			set;
		}

		public long? ZASSOCIATEDPERSON
		{
			get;
			set;
		}

		public long? ZKEYFACE
		{
			get;
			set;
		}

		public string ZUUID
		{
			get;
			set;
		}
	}
}
