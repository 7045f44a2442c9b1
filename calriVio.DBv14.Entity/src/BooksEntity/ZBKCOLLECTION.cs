/*
 * Carries one collection row: long? state and sort settings, two double? timestamps, and text id,
 * details and title, all nullable apart from Z_PK.
 */
using System;

namespace calriVio.DBv14.Entity.BooksEntity
{
    public class ZBKCOLLECTION
    {
        public long Z_PK { get; set; }
        public System.Nullable<long> Z_ENT { get; set; }
        public System.Nullable<long> Z_OPT { get; set; }
        /// <summary>
        /// Flags such as ZDELETEDFLAG and ZHIDDEN are long? rather than bool, so callers compare
        /// numbers and must handle null apart from zero.
        /// </summary>
        public System.Nullable<long> ZDELETEDFLAG { get; set; }
        public System.Nullable<long> ZHIDDEN { get; set; }
        public System.Nullable<long> ZPLACEHOLDER { get; set; }
        public System.Nullable<long> ZSORTKEY { get; set; }
        public System.Nullable<long> ZSORTMODE { get; set; }
        public System.Nullable<long> ZVIEWMODE { get; set; }
        public System.Nullable<double> ZLASTMODIFICATION { get; set; }
        public System.Nullable<double> ZLOCALMODDATE { get; set; }
        public string ZCOLLECTIONID { get; set; }
        public string ZDETAILS { get; set; }
        public string ZTITLE { get; set; }
    }
}
