/*
 * Ties an asset to a collection row through the long? references ZASSET and ZCOLLECTION, with text
 * asset identifiers and a sort key alongside.
 */
using System;

namespace calriVio.DBv14.Entity.BooksEntity
{
    public class ZBKCOLLECTIONMEMBER
    {
        public long Z_PK { get; set; }
        public System.Nullable<long> Z_ENT { get; set; }
        public System.Nullable<long> Z_OPT { get; set; }
        public System.Nullable<long> ZSORTKEY { get; set; }
        public System.Nullable<long> ZASSET { get; set; }
        public System.Nullable<long> ZCOLLECTION { get; set; }
        public System.Nullable<double> ZLOCALMODDATE { get; set; }
        /// <summary>
        /// ZASSETID and ZTEMPORARYASSETID are separate strings, and either may be null
        /// independently of the numeric ZASSET.
        /// </summary>
        public string ZASSETID { get; set; }
        public string ZTEMPORARYASSETID { get; set; }
    }
}
