/*
 * Maps one row of the ZUNMANAGEDADJUSTMENT table for SqlSugar, which by default uses the class
 * name as the table name and property names as column names. Z_PK is required, and every other
 * member is nullable, so NULL columns read as null.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	/// <summary>
	/// ZADJUSTMENTFORMATVERSION is held as a string, not a number, so comparing versions needs
	/// parsing by the caller. ZADJUSTMENTRENDERTYPES and ZADJUSTMENTBASEIMAGEFORMAT are raw long?
	/// codes, ZADJUSTMENTTIMESTAMP is a double? as stored, and the two fingerprint strings can only
	/// be compared as plain text.
	/// </summary>
	public  class ZUNMANAGEDADJUSTMENT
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
		public long? ZADJUSTMENTBASEIMAGEFORMAT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public long? ZADJUSTMENTRENDERTYPES { get; set; }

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
		public double? ZADJUSTMENTTIMESTAMP { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZADJUSTMENTFORMATIDENTIFIER { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZADJUSTMENTFORMATVERSION { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZEDITORLOCALIZEDNAME { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZOTHERADJUSTMENTSFINGERPRINT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZSIMILARTOORIGINALADJUSTMENTSFINGERPRINT { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string ZUUID { get; set; }

    }
}
