/*
 * Maps one row of the Z_25ALBUMLISTS link table for SqlSugar. The two linking columns are
 * required, while Z_FOK_25ALBUMS is nullable and may be null.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_25ALBUMLISTS
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_25ALBUMS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_3ALBUMLISTS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z_FOK_25ALBUMS { get; set; }

    }
}
