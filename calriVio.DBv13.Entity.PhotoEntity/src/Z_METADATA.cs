/*
 * Maps the Z_METADATA table for SqlSugar. Z_VERSION is a required long, Z_UUID is a nullable
 * string, and Z_PLIST is left as an undecoded byte[].
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
	public  class Z_METADATA
	{
		
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public long Z_VERSION { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string Z_UUID { get; set; }

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public byte[] Z_PLIST { get; set; }

    }
}
