/*
 * Maps Z_RT_GenericAsset_boundedByRect_node for SqlSugar. The data property is typed object, so a
 * caller must test its runtime type before using it.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_RT_GenericAsset_boundedByRect_node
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
		public object data { get; set; }

    }
}
