/*
 * Maps one row of the Z_17CLUSTERREJECTEDPERSONS link table for SqlSugar. Both columns are
 * required longs, and the class has no Z_PK.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_17CLUSTERREJECTEDPERSONS
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_17CLUSTERREJECTEDFACES { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_45CLUSTERREJECTEDPERSONS { get; set; }

    }
}
