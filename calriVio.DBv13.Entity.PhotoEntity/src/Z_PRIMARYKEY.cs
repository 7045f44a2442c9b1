/*
 * Maps one row of the Z_PRIMARYKEY table for SqlSugar. Z_ENT is the required long, while Z_NAME,
 * Z_SUPER and Z_MAX are nullable and read as stored without checks.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_PRIMARYKEY
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_ENT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string Z_NAME { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z_SUPER { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z_MAX { get; set; }

    }
}
