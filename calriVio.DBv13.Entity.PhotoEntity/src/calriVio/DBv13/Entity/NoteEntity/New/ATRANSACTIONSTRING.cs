/*
 * Maps one row of the ATRANSACTIONSTRING table for SqlSugar by default name matching: a required
 * Z_PK, nullable Z_ENT and Z_OPT, and a nullable ZNAME string.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.NoteEntity.New
{
	public  class ATRANSACTIONSTRING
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
		public string ZNAME { get; set; }

    }
}
