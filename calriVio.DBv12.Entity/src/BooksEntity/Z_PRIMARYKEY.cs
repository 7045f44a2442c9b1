/*
 * Carries a Z_PRIMARYKEY row: a required Z_ENT, text Z_NAME, and nullable Z_SUPER and Z_MAX
 * integers.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BooksEntity
{
    public class Z_PRIMARYKEY
    {
       public Int64 Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public Nullable<Int64> Z_SUPER { get; set; }
        public Nullable<Int64> Z_MAX { get; set; }
    }
}
