/*
 * Holds one face-print row. ZDATA is the raw blob, left unparsed, and ZFACE is only a number
 * pointing at another row.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZDETECTEDFACEPRINT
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

		public long? ZFACEPRINTVERSION
		{
			get;
			set;
		}

		public long? ZFACE
		{
			get;
			set;
		}

		public byte[] ZDATA
		{
			get;
			set;
		}
	}
}
