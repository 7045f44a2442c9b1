/*
 * Maps Z_RT_GenericAsset_boundedByRect_rowid for SqlSugar. rowid is a required long, while nodeno
 * is an object whose runtime type a caller must check.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_RT_GenericAsset_boundedByRect_rowid
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long rowid { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public object nodeno { get; set; }

    }
}
