/*
 * Carries one deferred face-rebuild row, mapped by name through SqlSugar. Flags and sources are
 * raw nullable integers and identifiers are plain strings, so nothing here checks them or links
 * them to other rows.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZDEFERREDREBUILDFACE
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

		public long? ZCLOUDNAMESOURCE
		{
			get;
			set;
		}

		public long? ZCLUSTERREJECTED
		{
			get;
			set;
		}

		public long? ZFACEALGORITHMVERSION
		{
			get;
			set;
		}

		public long? ZHIDDEN
		{
			get;
			set;
		}

		public long? ZMANUAL
		{
			get;
			set;
		}

		public long? ZNAMESOURCE
		{
			get;
			set;
		}

		public long? ZREJECTED
		{
			get;
			set;
		}

		public long? ZREPRESENTATIVE
		{
			get;
			set;
		}

		/// <summary>
		/// Centre and size are raw doubles copied from the row, and no unit or range is enforced on
		/// them here.
		/// </summary>
		public double? ZCENTERX
		{
			get;
			set;
		}

		public double? ZCENTERY
		{
			get;
			set;
		}

		public double? ZSIZE
		{
			get;
			set;
		}

		public string ZASSETCLOUDGUID
		{
			get;
			set;
		}

		public string ZASSETUUID
		{
			get;
			set;
		}

		public string ZPERSONUUID
		{
			get;
			set;
		}

		public string ZUUID
		{
			get;
			set;
		}

		public string ZFACEUUID
		{
			get;
			set;
		}
	}
}
