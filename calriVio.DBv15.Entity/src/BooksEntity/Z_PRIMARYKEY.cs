/*
 * Holds one row per Core Data entity: its number, name, optional parent entity and highest issued
 * key.
 */
namespace calriVio.DBv15.Entity.BooksEntity
{
    using System;
    
    
    /// <summary>
    /// This class represents an entity of the Core Data entity <b>Z_PRIMARYKEY</b>
    /// </summary>
    public class Z_PRIMARYKEY
    {
        /// <summary>
        /// Matches the Z_ENT values stored in entity tables such as ZBKLIBRARYASSET.
        /// </summary>
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public Nullable<long> Z_SUPER { get; set; }
        /// <summary>
        /// Largest Z_PK handed out so far for this entity; null if the column is NULL.
        /// </summary>
        public Nullable<long> Z_MAX { get; set; }
    }
}
