/*
 * Holds one bookmark row. ZBOOKMARKDATA is the raw blob, kept undecoded, and ZRESOURCE is a bare
 * number pointing at another row.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZFILESYSTEMBOOKMARK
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

		public long? ZRESOURCE
		{
			get;
			set;
		}

		public string ZPATHRELATIVETOVOLUME
		{
			get;
			set;
		}

		public byte[] ZBOOKMARKDATA
		{
			get;
			set;
		}
	}
}
