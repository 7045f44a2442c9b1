/*
 * Maps one row of the ZSCENECLASSIFICATION table for SqlSugar by default name matching; only Z_PK
 * is non-nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	/// <summary>
	/// ZSCENEIDENTIFIER is a raw long? code, and ZCONFIDENCE is a double? with no range check
	/// applied here.
	/// </summary>
	public  class ZSCENECLASSIFICATION
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_PK { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z_ENT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z_OPT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZSCENEIDENTIFIER { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZASSETATTRIBUTES { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZCONFIDENCE { get; set; }

    }
}
