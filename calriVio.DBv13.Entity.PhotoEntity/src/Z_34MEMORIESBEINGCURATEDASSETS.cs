/*
 * Maps one row of a two-column link table for SqlSugar, which by default takes the class name
 * Z_34MEMORIESBEINGCURATEDASSETS as the table name; both longs are required.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_34MEMORIESBEINGCURATEDASSETS
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_34CURATEDASSETS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_40MEMORIESBEINGCURATEDASSETS { get; set; }

    }
}
