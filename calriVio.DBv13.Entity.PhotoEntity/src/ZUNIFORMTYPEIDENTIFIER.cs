/*
 * Maps one row of the ZUNIFORMTYPEIDENTIFIER table for SqlSugar by default name matching; Z_PK is
 * required and the rest are nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	/// <summary>
	/// The three ZCONFORMSTO columns are long? rather than bool, so a caller must decide how to
	/// treat a null as well as each number.
	/// </summary>
	public  class ZUNIFORMTYPEIDENTIFIER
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
		public long? ZCONFORMSTOIMAGE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZCONFORMSTOMOVIE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZCONFORMSTORAWIMAGE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZIDENTIFIER { get; set; }

    }
}
