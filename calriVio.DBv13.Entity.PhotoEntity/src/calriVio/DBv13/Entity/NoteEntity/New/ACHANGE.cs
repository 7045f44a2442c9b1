/*
 * Maps one row of the ACHANGE table for SqlSugar by default name matching, class to table and
 * property to column; Z_PK is the only required value.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.NoteEntity.New
{
	/// <summary>
	/// ZTRANSACTIONID, ZENTITY and ZENTITYPK are nullable longs read as stored, with no lookup of
	/// other rows, and ZCOLUMNS stays an undecoded byte[].
	/// </summary>
	public  class ACHANGE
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
		public long? ZCHANGETYPE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZENTITY { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZENTITYPK { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZTRANSACTIONID { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public byte[] ZCOLUMNS { get; set; }

    }
}
