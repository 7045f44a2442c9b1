/*
 * Maps one row of the ZMOMENTSHARE table for SqlSugar, which by default matches the class name to
 * the table and each property name to a column. Z_PK is required. Every other field is nullable,
 * so a NULL column is read as null rather than as zero or an empty string. The count columns
 * (ZASSETCOUNT, ZPHOTOSCOUNT, ZVIDEOSCOUNT and the two uploaded counts) are stored independently,
 * and nothing here makes them add up.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	/// <summary>
	/// ZSHAREURL, ZSCOPEIDENTIFIER and ZORIGINATINGSCOPEIDENTIFIER are plain strings with no format
	/// check. ZCREATIONDATE, ZSTARTDATE, ZENDDATE and ZEXPIRYDATE are double? values kept as
	/// stored, so a comparison against an expiry must use the same numeric scale as the column.
	/// ZPREVIEWDATA and ZTHUMBNAILIMAGEDATA come back as raw byte[] blobs and load along with every
	/// other mapped column when the whole entity is queried, so a caller can select only the
	/// columns it needs to avoid reading them.
	/// </summary>
	public  class ZMOMENTSHARE
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_PK { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z_ENT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z_OPT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZASSETCOUNT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZCLOUDDELETESTATE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZLOCALPUBLISHSTATE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZMODE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZPHOTOSCOUNT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZSHOULDIGNOREBUDGETS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZSHOULDNOTIFYONUPLOADCOMPLETION { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZSTATUS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZTRASHEDSTATE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZUPLOADEDPHOTOSCOUNT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZUPLOADEDVIDEOSCOUNT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZVIDEOSCOUNT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZCREATIONDATE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZENDDATE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZEXPIRYDATE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZSTARTDATE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZORIGINATINGSCOPEIDENTIFIER { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZSCOPEIDENTIFIER { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZTITLE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZUUID { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZSHAREURL { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZPREVIEWDATA { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public byte[] ZTHUMBNAILIMAGEDATA { get; set; }

    }
}
