/*
 * Maps a link table with the same two-required-integer shape as the other memory link tables.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_27MEMORIESBEINGREPRESENTATIVEASSETS
    {
        public Int64 Z_27REPRESENTATIVEASSETS { get; set; }           // INTEGER
        public Int64 Z_32MEMORIESBEINGREPRESENTATIVEASSETS { get; set; }           // INTEGER
    }
}
