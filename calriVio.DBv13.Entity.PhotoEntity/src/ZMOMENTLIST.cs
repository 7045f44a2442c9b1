/*
 * Maps one row of the ZMOMENTLIST table for SqlSugar by default name matching, class to table and
 * property to column; Z_PK is the only non-nullable value.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	/// <summary>
	/// ZSORTINDEX and ZGRANULARITYLEVEL are plain nullable longs, and the three dates are double?
	/// values with no conversion, so any sorting or grouping on them is left to the query or the
	/// caller.
	/// </summary>
	public  class ZMOMENTLIST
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
		public long? ZGRANULARITYLEVEL { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZSORTINDEX { get; set; }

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
		public double? ZENDDATE { get; set; }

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
		public string ZUUID { get; set; }

    }
}
