/*
 * Maps one row of the Z_1KEYWORDS link table for SqlSugar as two required long columns, with no
 * Z_PK.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_1KEYWORDS
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_1ASSETATTRIBUTES { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_37KEYWORDS { get; set; }

    }
}
