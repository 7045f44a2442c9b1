/*
 * Maps one row of the Z_45INVALIDMERGECANDIDATES link table for SqlSugar. Both
 * z_45INVALIDMERGECANDIDATES and REFLEXIVE are required longs.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_45INVALIDMERGECANDIDATES
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long z_45INVALIDMERGECANDIDATES { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long REFLEXIVE { get; set; }

    }
}
