/*
 * Maps one row of the ZSEARCHDATA table for SqlSugar by default name matching; only Z_PK is
 * non-nullable, and ZDATA stays an undecoded byte[].
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	/// <summary>
	/// ZASSET and Z34_ASSET are independent nullable longs, and ZVALID is a raw long? that is not
	/// turned into a bool.
	/// </summary>
	public  class ZSEARCHDATA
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
		public long? ZVALID { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZASSET { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z34_ASSET { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public byte[] ZDATA { get; set; }

    }
}
