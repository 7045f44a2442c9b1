/*
 * Maps one row of Z_RT_GenericAsset_boundedByRect for SqlSugar: a required Z_PK plus nullable
 * minimum and maximum latitude and longitude doubles. Nothing here checks that each MIN value is
 * at most its MAX.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_RT_GenericAsset_boundedByRect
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
		public double? ZLATITUDE_MIN { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZLATITUDE_MAX { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZLONGITUDE_MIN { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZLONGITUDE_MAX { get; set; }

    }
}
