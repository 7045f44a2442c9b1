/*
 * Maps one row of the Z_17REJECTEDPERSONSNEEDINGFACECROPS link table for SqlSugar: two required
 * long columns, with no Z_PK.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_17REJECTEDPERSONSNEEDINGFACECROPS
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_17REJECTEDFACESNEEDINGFACECROPS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_45REJECTEDPERSONSNEEDINGFACECROPS { get; set; }

    }
}
