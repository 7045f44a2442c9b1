/*
 * Holds one face-crop row. The crop comes back as the raw ZRESOURCEDATA blob, while asset, face
 * and person are only numeric links that need separate queries.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZFACECROP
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

		public long? ZCLOUDDELETESTATE
		{
			get;
			set;
		}

		public long? ZCLOUDLOCALSTATE
		{
			get;
			set;
		}

		public long? ZCLOUDTYPE
		{
			get;
			set;
		}

		public long? ZSTATE
		{
			get;
			set;
		}

		public long? ZTYPE
		{
			get;
			set;
		}

		public long? ZASSET
		{
			get;
			set;
		}

		public long? ZFACE
		{
			get;
			set;
		}

		public long? ZPERSON
		{
			get;
			set;
		}

		/// <summary>
		/// This is text, not a numeric link, so matching it to a person means comparing strings.
		/// </summary>
		public string ZINVALIDMERGECANDIDATEPERSONUUID
		{
			get;
			set;
		}

		public string ZUUID
		{
			get;
			set;
		}

		public byte[] ZRESOURCEDATA
		{
			get;
			set;
		}
	}
}
