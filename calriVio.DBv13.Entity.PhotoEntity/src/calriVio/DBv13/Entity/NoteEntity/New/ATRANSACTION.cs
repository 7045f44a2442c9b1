/*
 * Maps one row of the ATRANSACTION table for SqlSugar, which by default matches the class name to
 * the table and property names to columns. Z_PK is required, and every other member is nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.NoteEntity.New
{
	/// <summary>
	/// Each text column has a long? sibling whose name adds TS (ZAUTHOR with ZAUTHORTS, ZBUNDLEID
	/// with ZBUNDLEIDTS, and so on), and the two halves are separate fields that nothing here keeps
	/// in step. ZTIMESTAMP is a double? as stored, and ZQUERYGEN is an undecoded byte[].
	/// </summary>
	public  class ATRANSACTION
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
		public long? ZAUTHORTS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZBUNDLEIDTS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZCONTEXTNAMETS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZPROCESSIDTS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZTIMESTAMP { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZAUTHOR { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZBUNDLEID { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZCONTEXTNAME { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZPROCESSID { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public byte[] ZQUERYGEN { get; set; }

    }
}
