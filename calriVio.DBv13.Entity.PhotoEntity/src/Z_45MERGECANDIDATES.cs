/*
 * Maps one row of the Z_45MERGECANDIDATES link table for SqlSugar. Both z_45MERGECANDIDATES and
 * REFLEXIVE are required longs.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_45MERGECANDIDATES
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long z_45MERGECANDIDATES { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long REFLEXIVE { get; set; }

    }
}
