/*
 * Maps one row of the ZMOMENT table for SqlSugar, which by default uses the class name as the
 * table name and each property name as a column name, so members must keep the column names. Only
 * Z_PK is non-nullable. The counts, coordinates and dates are nullable, so a NULL column arrives
 * as null, not zero.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	/// <summary>
	/// ZSTARTDATE, ZENDDATE, ZREPRESENTATIVEDATE and ZMODIFICATIONDATE are raw double? values, and
	/// no ordering between start and end is enforced here. ZAPPROXIMATELATITUDE and
	/// ZAPPROXIMATELONGITUDE are separate double? fields and either may be null on its own, so a
	/// caller should check both before using a position. ZCACHEDCOUNT and the photo and video
	/// counts are independent, and ZLOCALIZEDLOCATIONNAMES stays an undecoded byte[].
	/// </summary>
	public  class ZMOMENT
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
		public long? ZCACHEDCOUNT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZCACHEDPHOTOSCOUNT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZCACHEDVIDEOSCOUNT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZPROCESSEDLOCATION { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZTIMEZONEOFFSET { get; set; }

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
		public long? ZHIGHLIGHT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZMEGAMOMENTLIST { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZYEARMOMENTLIST { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZAGGREGATIONSCORE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZAPPROXIMATELATITUDE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZAPPROXIMATELONGITUDE { get; set; }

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
		public double? ZMODIFICATIONDATE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZREPRESENTATIVEDATE { get; set; }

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
		public string ZSUBTITLE { get; set; }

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
		public byte[] ZLOCALIZEDLOCATIONNAMES { get; set; }

    }
}
