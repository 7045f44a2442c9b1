/*
 * Holds one volume row. The name and both UUID values are plain strings whose format is never
 * checked, and a NULL column reads as null.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZFILESYSTEMVOLUME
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

		public string ZNAME
		{
			get;
			set;
		}

		public string ZUUID
		{
			get;
			set;
		}

		public string ZVOLUMEUUIDSTRING
		{
			get;
			set;
		}
	}
}
