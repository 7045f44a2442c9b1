/*
 * Maps one row of the ZSCENEPRINT table for SqlSugar by default name matching. Z_PK is required,
 * ZADDITIONALASSETATTRIBUTES is a nullable long, and ZDATA is kept as an undecoded byte[].
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class ZSCENEPRINT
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
		public long? ZADDITIONALASSETATTRIBUTES { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public byte[] ZDATA { get; set; }

    }
}
