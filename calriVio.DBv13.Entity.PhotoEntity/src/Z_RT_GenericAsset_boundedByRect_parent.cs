/*
 * Maps Z_RT_GenericAsset_boundedByRect_parent for SqlSugar. The parentnode property is typed
 * object, so a caller must check its runtime type before casting.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_RT_GenericAsset_boundedByRect_parent
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long nodeno { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public object parentnode { get; set; }

    }
}
