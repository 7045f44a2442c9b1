/*
 * Maps one row of the Z_17REJECTEDPERSONS link table for SqlSugar: just two required long columns,
 * with no Z_PK.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_17REJECTEDPERSONS
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_17REJECTEDFACES { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_45REJECTEDPERSONS { get; set; }

    }
}
