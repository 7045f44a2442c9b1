/*
 * Holds one stored-resource row for SqlSugar's name mapping. Sizes, states, availability levels
 * and type codes arrive as nullable longs, dates as nullable doubles, and the fingerprint and
 * store key as text and a raw blob. Links to the asset, codec, bookmark, volume and type
 * identifier are bare numbers, so joining a resource to any of them means separate queries on
 * those values.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZINTERNALRESOURCE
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

		public long? ZCLOUDPREFETCHCOUNT
		{
			get;
			set;
		}

		public long? ZCLOUDSOURCETYPE
		{
			get;
			set;
		}

		/// <summary>
		/// Because ZDATALENGTH is nullable, a null length stays distinct from a resource whose
		/// length is zero.
		/// </summary>
		public long? ZDATALENGTH
		{
			get;
			set;
		}

		public long? ZDATASTORECLASSID
		{
			get;
			set;
		}

		public long? ZDATASTORESUBTYPE
		{
			get;
			set;
		}

		public long? ZFILEID
		{
			get;
			set;
		}

		public long? ZLOCALAVAILABILITY
		{
			get;
			set;
		}

		public long? ZLOCALAVAILABILITYTARGET
		{
			get;
			set;
		}

		public long? ZORIENTATION
		{
			get;
			set;
		}

		public long? ZPTPTRASHEDSTATE
		{
			get;
			set;
		}

		public long? ZQUALITYSORTVALUE
		{
			get;
			set;
		}

		public long? ZRECIPEID
		{
			get;
			set;
		}

		public long? ZREMOTEAVAILABILITY
		{
			get;
			set;
		}

		public long? ZREMOTEAVAILABILITYTARGET
		{
			get;
			set;
		}

		public long? ZRESOURCETYPE
		{
			get;
			set;
		}

		public long? ZSIDECARINDEX
		{
			get;
			set;
		}

		public long? ZTRASHEDSTATE
		{
			get;
			set;
		}

		/// <summary>
		/// Width and height are kept exactly as stored, and nothing here combines them with
		/// ZORIENTATION, so any adjustment for orientation is left to the caller.
		/// </summary>
		public long? ZUNORIENTEDHEIGHT
		{
			get;
			set;
		}

		public long? ZUNORIENTEDWIDTH
		{
			get;
			set;
		}

		public long? ZVERSION
		{
			get;
			set;
		}

		public long? ZASSET
		{
			get;
			set;
		}

		public long? ZCODEC
		{
			get;
			set;
		}

		public long? ZFILESYSTEMBOOKMARK
		{
			get;
			set;
		}

		public long? ZFILESYSTEMVOLUME
		{
			get;
			set;
		}

		public long? ZTRANSIENTCLOUDMASTER
		{
			get;
			set;
		}

		public long? ZUNIFORMTYPEIDENTIFIER
		{
			get;
			set;
		}

		public double? ZCLOUDLASTONDEMANDDOWNLOADDATE
		{
			get;
			set;
		}

		public double? ZCLOUDLASTPREFETCHDATE
		{
			get;
			set;
		}

		public double? ZCLOUDMASTERDATECREATED
		{
			get;
			set;
		}

		public double? ZCLOUDPRUNEDAT
		{
			get;
			set;
		}

		public double? ZTRASHEDDATE
		{
			get;
			set;
		}

		public string ZCLOUDDELETEASSETUUIDWITHRESOURCETYPE
		{
			get;
			set;
		}

		public string ZFINGERPRINT
		{
			get;
			set;
		}

		public byte[] ZDATASTOREKEYDATA
		{
			get;
			set;
		}
	}
}
