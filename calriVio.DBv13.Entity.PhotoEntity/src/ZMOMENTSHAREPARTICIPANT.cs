/*
 * Maps one row of the ZMOMENTSHAREPARTICIPANT table for SqlSugar by default name matching; Z_PK is
 * required and every other column is nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	/// <summary>
	/// ZMOMENTSHARE is a nullable long, so a participant row may carry no value there.
	/// ZEMAILADDRESS, ZPHONENUMBER and ZUSERIDENTIFIER are independent strings, any of which can be
	/// null, and ZNAMECOMPONENTS is kept as an undecoded byte[].
	/// </summary>
	public  class ZMOMENTSHAREPARTICIPANT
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
		public long? ZSTATUS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZTYPE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZMOMENTSHARE { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZEMAILADDRESS { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZPHONENUMBER { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZUSERIDENTIFIER { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZUUID { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public byte[] ZNAMECOMPONENTS { get; set; }

    }
}
