/*
 * Holds a ZBKCOLLECTION row: a required Z_PK, nullable Z_ENT and Z_OPT, integer flag and sort
 * columns, two date columns as doubles, and the collection id, details and title as text.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BooksEntity
{
    public class ZBKCOLLECTION
    {
        public Int64 Z_PK { get; set; }
        public Nullable<Int64> Z_ENT { get; set; }
        public Nullable<Int64> Z_OPT { get; set; }
        public Nullable<Int64> ZDELETEDFLAG { get; set; }
        public Nullable<Int64> ZHIDDEN { get; set; }
        public Nullable<Int64> ZPLACEHOLDER { get; set; }
        public Nullable<Int64> ZSORTKEY { get; set; }
        public Nullable<Int64> ZSORTMODE { get; set; }
        public Nullable<Int64> ZVIEWMODE { get; set; }
        public Nullable<double> ZLASTMODIFICATION { get; set; }
        public Nullable<double> ZLOCALMODDATE { get; set; }
        /// <summary>
        /// ZCOLLECTIONID is a text column kept apart from the integer Z_PK.
        /// </summary>
        public string ZCOLLECTIONID { get; set; }
        public string ZDETAILS { get; set; }
        public string ZTITLE { get; set; }
    }
}
