/*
 * Holds one account row; ROWID reads 0 until set, while Flags and DefaultSourceID may stay null.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
	public class ABAccount
	{
        public long ROWID { get; set; } 
        public string AccountIdentifier { get; set; } 
        public Nullable<long> Flags { get; set; } 
        public Nullable<long> DefaultSourceID { get; set; } 
        public string guid { get; set; }
    }
}
