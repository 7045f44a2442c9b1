/*
 * Holds one face row whose rectangle comes back as the raw ZRELATIVERECTVALUE blob, undecoded,
 * while ZASSET is a bare number.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZLEGACYFACE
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

		public long? ZIDENTIFIER
		{
			get;
			set;
		}

		public long? ZASSET
		{
			get;
			set;
		}

		public string ZALBUMUUID
		{
			get;
			set;
		}

		public byte[] ZRELATIVERECTVALUE
		{
			get;
			set;
		}
	}
}
