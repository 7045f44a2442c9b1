/*
 * Holds one row of capture and media details for SqlSugar's name mapping. Exposure, location and
 * media values come back as nullable doubles or longs, and camera text comes back as strings, with
 * no unit conversion.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZEXTENDEDATTRIBUTES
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

		public long? ZFLASHFIRED
		{
			get;
			set;
		}

		public long? ZISO
		{
			get;
			set;
		}

		public long? ZMETERINGMODE
		{
			get;
			set;
		}

		public long? ZSAMPLERATE
		{
			get;
			set;
		}

		public long? ZTRACKFORMAT
		{
			get;
			set;
		}

		public long? ZWHITEBALANCE
		{
			get;
			set;
		}

		public long? ZASSET
		{
			get;
			set;
		}

		public double? ZAPERTURE
		{
			get;
			set;
		}

		public double? ZBITRATE
		{
			get;
			set;
		}

		public double? ZDURATION
		{
			get;
			set;
		}

		public double? ZEXPOSUREBIAS
		{
			get;
			set;
		}

		public double? ZFOCALLENGTH
		{
			get;
			set;
		}

		public double? ZFPS
		{
			get;
			set;
		}

		/// <summary>
		/// Latitude and longitude are separate nullable doubles, and either can be null on its own,
		/// so check both before using them as a coordinate pair.
		/// </summary>
		public double? ZLATITUDE
		{
			get;
			set;
		}

		public double? ZLONGITUDE
		{
			get;
			set;
		}

		public double? ZSHUTTERSPEED
		{
			get;
			set;
		}

		public string ZCAMERAMAKE
		{
			get;
			set;
		}

		public string ZCAMERAMODEL
		{
			get;
			set;
		}

		public string ZCODEC
		{
			get;
			set;
		}

		public string ZLENSMODEL
		{
			get;
			set;
		}
	}
}
