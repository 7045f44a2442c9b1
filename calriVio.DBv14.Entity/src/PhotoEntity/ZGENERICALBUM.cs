/*
 * Holds one album row for SqlSugar, matching each property name to a column, with fields for
 * several kinds of album in one class: cached counts, sort and pin flags, key-asset and folder
 * links, cloud sharing state, project data and custom queries. Which fields apply to a given row
 * is not decided here, since ZKIND is read as a raw number and no property depends on it. Dates
 * are nullable doubles and blobs are raw byte arrays, both passed through unconverted.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZGENERICALBUM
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
		/// The cached counts are stored values that this class never recomputes, so they are only
		/// as current as the row that was read.
		/// </summary>
		public long? ZCACHEDCOUNT
		{
			get;
			set;
		}

		public long? ZCACHEDPHOTOSCOUNT
		{
			get;
			set;
		}

		public long? ZCACHEDVIDEOSCOUNT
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

		public long? ZCUSTOMSORTASCENDING
		{
			get;
			set;
		}

		public long? ZCUSTOMSORTKEY
		{
			get;
			set;
		}

		public long? ZISPINNED
		{
			get;
			set;
		}

		public long? ZISPROTOTYPE
		{
			get;
			set;
		}

		public long? ZKIND
		{
			get;
			set;
		}

		public long? ZPENDINGITEMSCOUNT
		{
			get;
			set;
		}

		public long? ZPENDINGITEMSTYPE
		{
			get;
			set;
		}

		public long? ZSYNCEVENTORDERKEY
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
		/// Key assets and the parent folder are bare nullable numbers, so loading the related asset
		/// or folder takes a separate query on its key.
		/// </summary>
		public long? ZCUSTOMKEYASSET
		{
			get;
			set;
		}

		public long? ZKEYASSET
		{
			get;
			set;
		}

		public long? ZPARENTFOLDER
		{
			get;
			set;
		}

		public long? ZSECONDARYKEYASSET
		{
			get;
			set;
		}

		public long? ZTERTIARYKEYASSET
		{
			get;
			set;
		}

		public long? ZCLOUDALBUMSUBTYPE
		{
			get;
			set;
		}

		public long? ZCLOUDMULTIPLECONTRIBUTORSENABLED
		{
			get;
			set;
		}

		public long? ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL
		{
			get;
			set;
		}

		public long? ZCLOUDNOTIFICATIONSENABLED
		{
			get;
			set;
		}

		public long? ZCLOUDOWNEREMAILKEY
		{
			get;
			set;
		}

		public long? ZCLOUDOWNERISWHITELISTED
		{
			get;
			set;
		}

		public long? ZCLOUDPUBLICURLENABLED
		{
			get;
			set;
		}

		public long? ZCLOUDPUBLICURLENABLEDLOCAL
		{
			get;
			set;
		}

		public long? ZCLOUDRELATIONSHIPSTATE
		{
			get;
			set;
		}

		public long? ZCLOUDRELATIONSHIPSTATELOCAL
		{
			get;
			set;
		}

		public long? ZHASUNSEENCONTENT
		{
			get;
			set;
		}

		public long? ZISOWNED
		{
			get;
			set;
		}

		public long? ZUNSEENASSETSCOUNT
		{
			get;
			set;
		}

		public long? ZKEYASSETFACEIDENTIFIER
		{
			get;
			set;
		}

		public long? ZKEYASSETFACETHUMBNAILINDEX
		{
			get;
			set;
		}

		/// <summary>
		/// Z_FOK_PARENTFOLDER is its own column and is not derived from ZPARENTFOLDER here.
		/// </summary>
		public long? Z_FOK_PARENTFOLDER
		{
			get;
			set;
		}

		/// <summary>
		/// Dates come back as raw doubles, not DateTime values, so any conversion to a calendar
		/// date is the caller's job.
		/// </summary>
		public double? ZCREATIONDATE
		{
			get;
			set;
		}

		public double? ZENDDATE
		{
			get;
			set;
		}

		public double? ZSTARTDATE
		{
			get;
			set;
		}

		public double? ZTRASHEDDATE
		{
			get;
			set;
		}

		public double? ZCLOUDCREATIONDATE
		{
			get;
			set;
		}

		public double? ZCLOUDLASTCONTRIBUTIONDATE
		{
			get;
			set;
		}

		public double? ZCLOUDLASTINTERESTINGCHANGEDATE
		{
			get;
			set;
		}

		public double? ZCLOUDSUBSCRIPTIONDATE
		{
			get;
			set;
		}

		public string ZCLOUDGUID
		{
			get;
			set;
		}

		public string ZIMPORTSESSIONID
		{
			get;
			set;
		}

		public string ZTITLE
		{
			get;
			set;
		}

		public string ZUUID
		{
			get;
			set;
		}

		public string ZCLOUDOWNERFIRSTNAME
		{
			get;
			set;
		}

		public string ZCLOUDOWNERFULLNAME
		{
			get;
			set;
		}

		public string ZCLOUDOWNERHASHEDPERSONID
		{
			get;
			set;
		}

		public string ZCLOUDOWNERLASTNAME
		{
			get;
			set;
		}

		public string ZCLOUDPERSONID
		{
			get;
			set;
		}

		public string ZPUBLICURL
		{
			get;
			set;
		}

		public string ZPROJECTDOCUMENTTYPE
		{
			get;
			set;
		}

		public string ZPROJECTEXTENSIONIDENTIFIER
		{
			get;
			set;
		}

		public string ZPROJECTRENDERUUID
		{
			get;
			set;
		}

		public string ZCUSTOMQUERYTYPE
		{
			get;
			set;
		}

		/// <summary>
		/// The four byte array columns are passed through as read, and the class does not parse the
		/// metadata, query or project data they hold.
		/// </summary>
		public byte[] ZCLOUDMETADATA
		{
			get;
			set;
		}

		public byte[] ZUSERQUERYDATA
		{
			get;
			set;
		}

		public byte[] ZPROJECTDATA
		{
			get;
			set;
		}

		public byte[] ZCUSTOMQUERYPARAMETERS
		{
			get;
			set;
		}
	}
}
