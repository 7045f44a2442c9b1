/*
 * Holds one fetch-filter row. ZFETCHFILTERDATA is a raw blob kept undecoded, and the state and
 * process identifier are raw integers with no meaning attached here.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZLIMITEDLIBRARYFETCHFILTER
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

		public long? ZLASTKNOWNPROCESSIDENTIFIER
		{
			get;
			set;
		}

		public long? ZSTATE
		{
			get;
			set;
		}

		public string ZAPPLICATIONIDENTIFIER
		{
			get;
			set;
		}

		public byte[] ZFETCHFILTERDATA
		{
			get;
			set;
		}
	}
}
