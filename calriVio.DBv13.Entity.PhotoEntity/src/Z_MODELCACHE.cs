/*
 * Maps the Z_MODELCACHE table for SqlSugar as a single nullable blob, Z_CONTENT.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_MODELCACHE
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public byte[] Z_CONTENT { get; set; }

    }
}
