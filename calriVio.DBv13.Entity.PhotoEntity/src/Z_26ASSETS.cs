/*
 * Maps one row of the Z_26ASSETS link table for SqlSugar. Z_26ALBUMS and Z_34ASSETS are required,
 * while Z_FOK_34ASSETS is nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_26ASSETS
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_26ALBUMS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_34ASSETS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z_FOK_34ASSETS { get; set; }

    }
}
