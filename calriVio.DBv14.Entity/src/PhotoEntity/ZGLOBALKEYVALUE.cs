/*
 * Holds one key-value row. A value can sit in any of several typed columns, and nothing here picks
 * which one to read, so the caller must choose the column.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZGLOBALKEYVALUE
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

		/// <summary>
		/// This is a nullable long, not a bool, so test it against zero.
		/// </summary>
		public long? ZBOOLVALUE
		{
			get;
			set;
		}

		public long? ZINTEGERVALUE
		{
			get;
			set;
		}

		public long? ZTYPE
		{
			get;
			set;
		}

		public double? ZDATEVALUE
		{
			get;
			set;
		}

		public double? ZDOUBLEVALUE
		{
			get;
			set;
		}

		public string ZKEY
		{
			get;
			set;
		}

		public string ZSTRINGVALUE
		{
			get;
			set;
		}

		public byte[] ZANYVALUE
		{
			get;
			set;
		}
	}
}
