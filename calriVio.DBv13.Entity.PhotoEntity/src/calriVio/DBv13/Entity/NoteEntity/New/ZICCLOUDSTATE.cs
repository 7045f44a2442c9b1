/*
 * Maps one row of the ZICCLOUDSTATE table for SqlSugar by default name matching; Z_PK is required
 * and every other column is nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.NoteEntity.New
{
	/// <summary>
	/// ZCURRENTLOCALVERSION and ZLATESTVERSIONSYNCEDTOCLOUD are independent long? values, so any
	/// comparison between them must handle a null on either side. ZCLOUDSYNCINGOBJECT and
	/// Z2_CLOUDSYNCINGOBJECT are separate fields, ZINCLOUD is a long? rather than a bool, and
	/// ZLOCALVERSIONDATE stays a raw double?.
	/// </summary>
	public  class ZICCLOUDSTATE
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
		public long? ZCURRENTLOCALVERSION { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZINCLOUD { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZLATESTVERSIONSYNCEDTOCLOUD { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZCLOUDSYNCINGOBJECT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? Z2_CLOUDSYNCINGOBJECT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public double? ZLOCALVERSIONDATE { get; set; }

    }
}
